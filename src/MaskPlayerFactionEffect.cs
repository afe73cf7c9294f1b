using UnityEngine;

public class MaskPlayerFactionEffect : DurationEffect
{
    // properties

    public FactionType faction;

    /**
     * This provides the faction mask bitmask. See the FactionStat field "mask" for
     * more information. 
     */
    public int mask;

    // functions
    
    protected override void OnApply()
    {
        UnitFactionStats stats = Player.instance.GetComponent<UnitFactionStats>();
        if (stats)
        {
            FactionStat fs = stats.GetFactionStat(faction);
            // Any mask that was set before is overwritten, and removal only clears masked without
            // putting the old mask back.
            fs.mask = mask;
            fs.masked = true;
        }
    }

    protected override void OnRemove()
    {
        UnitFactionStats stats = Player.instance.GetComponent<UnitFactionStats>();
        if (stats)
        {
            FactionStat fs = stats.GetFactionStat(faction);
            fs.masked = false;
        }
    }
}
