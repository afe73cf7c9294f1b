/*
 * Adds amount to the static BoatMaster.speedBonus while applied and subtracts it on removal, so
 * instances stack additively.
 */
using UnityEngine;

public class BoatBonusSpeedEffect : Effect
{
    public float amount = 10f;

    protected override void OnApply()
    {
        BoatMaster.speedBonus += amount;
    }

    protected override void OnRemove()
    {
        BoatMaster.speedBonus -= amount;
    }

    public override string description
    {
        get
        {
            return string.Format("{0} sailing speed bonus", amount);
        }
    }
}
