/// <summary>
/// An effect whose strength a ScalableEffectModifier can scale.
/// </summary>
public interface IScalableEffect
{
    void ScaleEffect(float scalar);
}
