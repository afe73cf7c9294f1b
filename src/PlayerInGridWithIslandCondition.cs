/*
 * Passes when the player's current grid cell contains an island, inverted by not.
 */
using UnityEngine;

public class PlayerInGridWithIslandCondition : Condition {

	public bool not;

	public override bool OnCheckCondition (object o) {
		var gridLoc = IslandPlacement.instance.GetPlayerGridLoc();
		return IslandPlacement.instance.DoesContainIsland(gridLoc.x, gridLoc.y) ^ not;
	}
}
