/*
 * An item affix that adds amount to one fishing stat when applied and subtracts the same amount
 * when removed, so paired calls cancel out.
 */
using UnityEngine;

public class FishingStatAffix : ItemAffix
{
    public FishingStat stat;
    public float amount;

    public override void ApplyEffect()
    {
        FishingMaster.instance.fishingStats.AugmentStat(stat, amount);
    }

    public override void RemoveEffect()
    {
        FishingMaster.instance.fishingStats.AugmentStat(stat, -amount);
    }

    public override string description
    {
        get { return "\n" + amount + " " + FishingStats.GetFriendlyName(stat) + " catch chance bonus"; }
    }
}
