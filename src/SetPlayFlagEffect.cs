/*
 * Sets the named play flag to true while applied and to false on removal.
 */
using UnityEngine;

public class SetPlayFlagEffect : DurationEffect
{
    public string flagKey;

    protected override void OnApply()
    {
        PlayFlags.instance.SetFlag(flagKey, true);
    }

    protected override void OnRemove()
    {
        PlayFlags.instance.SetFlag(flagKey, false);
    }
}
