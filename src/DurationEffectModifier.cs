/*
 * When its conditions pass, multiplies a duration effect's duration and tick length by the two
 * scalars and leaves other effect types unchanged; a duration of 10 with scalar 1.5 becomes 15.
 */
using UnityEngine;

public class DurationEffectModifier : EffectModifier
{
    // properties

    // capability field
    public float durationScalar = 1f;
    // capability field
    public float tickLengthScalar = 1f;

    // functions
    
    public override void ModifyEffect(Effect effect)
    {
        if (!CheckConditions())
        {
            return;
        }
        DurationEffect e = effect as DurationEffect;
        if (e == null)
        {
            return;
        }
        e.duration *= durationScalar;
        e.tickLength *= tickLengthScalar;
    }
}
