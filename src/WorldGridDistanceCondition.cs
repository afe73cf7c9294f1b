/*
 * Converts an object's virtual position to a grid cell and compares its signed distance in one
 * direction against threshold.
 */
using UnityEngine;

public class WorldGridDistanceCondition : Condition {

	public WorldDirection direction;
	public CompareType compareType;
	public int threshold;

	public override bool OnCheckCondition (object o) {
		var go = o as GameObject;
		// A non-GameObject argument falls back to this object.
		if (go == null) {
			go = gameObject;
		}
		var gridPos = IslandPlacement.instance.WorldToGrid(go.transform.GetVirtualPosition());
		var num = 0;
		switch (direction) {
			case WorldDirection.North:
				num = gridPos.y;
				break;
			case WorldDirection.South:
				num = -gridPos.y;
				break;
			case WorldDirection.East:
				num = gridPos.x;
				break;
			case WorldDirection.West:
				num = -gridPos.x;
				break;
			default:
				// Any other direction uses the larger axis distance, e.g. cell (-3,5) gives 5.
				num = Mathf.Max(Mathf.Abs(gridPos.x), Mathf.Abs(gridPos.y));
				break;
		}
		return CompareHelper.Compare(num, threshold, compareType);
	}
}
