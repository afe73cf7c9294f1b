/*
 * Compares the raycast hit point's height against threshold; a non-RaycastHit argument fails.
 */
using UnityEngine;

public class RaycastHitAltitudeCondition : Condition {

	public CompareType compareType;
	public float threshold;

	public override bool OnCheckCondition (object o) {
		if (!(o is RaycastHit)) {
			return false;
		}

		return CompareHelper.Compare(((RaycastHit)o).point.y, threshold, compareType);
	}
}
