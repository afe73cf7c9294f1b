/*
 * Adds bonusSpeed to the shared static boat speed bonus while applied, so several affixes add
 * together; removal subtracts it again.
 */
using UnityEngine;

public class SailSpeedAffix : ItemAffix
{
    public float bonusSpeed = 1;

    public override void ApplyEffect()
    {
        BoatMaster.speedBonus += bonusSpeed;
    }

    public override void RemoveEffect()
    {
        BoatMaster.speedBonus -= bonusSpeed;
    }

    protected override void Start()
    {
        base.Start();
    }

    public override string description
    {
        get { return bonusSpeed + " sailing speed bonus"; }
    }
}
