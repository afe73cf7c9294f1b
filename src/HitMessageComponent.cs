using System;

/// <summary>
/// The power of one hit type within a HitMessage.
/// </summary>
[Serializable]
public class HitMessageComponent
{
    public HitMessageTag tag;
    public float power;

    public HitMessageComponent()
    {
    }

    public HitMessageComponent(HitMessageTag tag, float power)
    {
        this.tag = tag;
        this.power = power;
    }
}
