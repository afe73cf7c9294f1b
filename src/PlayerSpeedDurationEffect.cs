/*
 * Changes player speed through PlayerMovement.ModifySpeed, by a generic amount when it is nonzero
 * and by per-direction and sprint values. Removal passes every value negated. The description
 * reports only the generic amount.
 */
using UnityEngine;

public class PlayerSpeedDurationEffect : DurationEffect
{
    public float forwards;
    public float backwards;
    public float sideways;
    public float sprint;

    // generic speed adjustment
    public float amount = 0.5f;

    protected override void OnApply()
    {
        if (amount != 0f)
        {
            PlayerMovement.ModifySpeed(amount);
        }
        PlayerMovement.ModifySpeed(forwards, sideways, backwards, sprint);
    }

    protected override void OnRemove()
    {
        if (amount != 0f)
        {
            PlayerMovement.ModifySpeed(-amount);
        }
        PlayerMovement.ModifySpeed(-forwards, -sideways, -backwards, -sprint);
    }

    public override string description
    {
        get
        {
            return "\n" + amount + " speed";
        }
    }
}
