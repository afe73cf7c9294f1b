/// <summary>
/// A part that can be switched off by a flag while its component stays enabled.
/// </summary>
public interface IDisableable
{
	bool disabled { get; set; }
}
