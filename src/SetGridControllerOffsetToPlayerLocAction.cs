/*
 * Sets the grid offset to the player's current grid location before applying it.
 */
using UnityEngine;

public class SetGridControllerOffsetToPlayerLocAction : SetGridControllerOffsetAction
{
    public override void DoAction(object o)
    {
        // The offset field is overwritten on each call.
        offset = IslandPlacement.instance.GetPlayerGridLoc();
        base.DoAction(o);
    }
}
