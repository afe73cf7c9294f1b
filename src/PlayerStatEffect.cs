/*
 * Adds each listed stat change to the player's UnitStats on apply and subtracts it on removal,
 * doing nothing in either step when there is no player instance.
 */
using UnityEngine;

public class PlayerStatEffect : Effect
{
    public UnitStatValue[] statChanges;

    protected override void OnApply()
    {
        if(Player.instance == null)
        {
            return;
        }
        UnitStats targetUnitStats = Player.instance.transform.GetComponent<UnitStats>();
        foreach (UnitStatValue statChange in statChanges)
        {
            targetUnitStats.AugmentStat(statChange.stat, statChange.value);
        }
    }

    protected override void OnRemove()
    {
        if (Player.instance == null)
        {
            return;
        }
        UnitStats targetUnitStats = Player.instance.transform.GetComponent<UnitStats>();
        foreach (UnitStatValue statChange in statChanges)
        {
            // Negating each value makes removal the inverse of apply as long as the list is
            // unchanged between them.
            targetUnitStats.AugmentStat(statChange.stat, -statChange.value);
        }
    }
}
