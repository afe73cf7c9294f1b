/// <summary>
/// Something that deals a HitMessage, so whoever launches it can set the hit's source transform.
/// </summary>
public interface IHitMessageSource
{
    HitMessage hitMessage { get; }
}
