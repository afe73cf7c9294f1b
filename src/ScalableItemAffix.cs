/*
 * Affix with an optional Scalar; when the scalar changes while the effect is applied, the effect
 * is removed and applied again so subclasses can pick up the new value.
 */
using UnityEngine;

public class ScalableItemAffix : ItemAffix
{
    public Scalar scalar;

    protected override void Start()
    {
        base.Start();

        if (scalar != null)
        {
            scalar.scalarChangedEvent += ScalarChangedEventHandler;
        }
    }

    void ScalarChangedEventHandler(float oldVal, float newVal)
    {
        if (applied)
        {
            RemoveEffect();
            ApplyEffect();
        }
    }
}
