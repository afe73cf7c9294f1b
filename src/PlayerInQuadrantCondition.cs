/*
 * Passes when the player's grid cell lies in the chosen wedge bounded by the diagonals, inverted
 * by not.
 */
using UnityEngine;

public class PlayerInQuadrantCondition : Condition {
	public WorldDirection quadrant;
	public bool not;

	public override bool OnCheckCondition (object o) {
		var gridLoc = IslandPlacement.instance.GetPlayerGridLoc();
		switch (quadrant) {
			case WorldDirection.North:
				// Cells on a diagonal count for both neighbours, e.g. (3,3) is both North and
				// East; the origin is in none.
				if (gridLoc.y > 0 && gridLoc.y >= Mathf.Abs(gridLoc.x))
					return !not;
				break;
			case WorldDirection.South:
				if (gridLoc.y < 0 && -gridLoc.y >= Mathf.Abs(gridLoc.x))
					return !not;
				break;
			case WorldDirection.East:
				if (gridLoc.x > 0 && gridLoc.x >= Mathf.Abs(gridLoc.y))
					return !not;
				break;
			case WorldDirection.West:
				if (gridLoc.x < 0 && -gridLoc.x >= Mathf.Abs(gridLoc.y))
					return !not;
				break;
			case WorldDirection.Any:
				// Any passes regardless of not.
				return true;
			default:
				break;
		}
		return not;
	}
}
