/*
 * Adds amount to the chosen fishing stat while applied and subtracts the same amount on removal.
 */
using UnityEngine;

public class FishingStatEffect : DurationEffect
{
    public FishingStat stat;
    public float amount;

    protected override void OnApply()
    {
        FishingMaster.instance.fishingStats.AugmentStat(stat, amount);
    }

    protected override void OnRemove()
    {
        FishingMaster.instance.fishingStats.AugmentStat(stat, -amount);
    }
}
