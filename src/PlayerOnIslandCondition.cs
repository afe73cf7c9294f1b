/*
 * Converts the player's virtual position to a grid cell and passes when that cell contains an
 * island, inverted by not.
 */
using UnityEngine;

public class PlayerOnIslandCondition : Condition {

	public bool not;

	public override bool OnCheckCondition (object o) {
		var gridLoc = IslandPlacement.instance.GlobalToGrid(Player.instance.transform.GetVirtualPosition());	
		GridPosition islandLoc;
		if (IslandPlacement.instance.DoesContainIsland(gridLoc.x, gridLoc.y, out islandLoc)) {
			return !not;
		}
		return not;
	}
}
