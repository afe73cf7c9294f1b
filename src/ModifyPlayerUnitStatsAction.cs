/*
 * Runs the base modification with the player's stats as the parameter, ignoring o.
 */
using UnityEngine;

public class ModifyPlayerUnitStatsAction : ModifyUnitStatAction
{

    public override void DoAction(object o)
    {
        base.DoAction(Player.unitStats);
    }
}
