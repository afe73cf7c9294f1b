/*
 * Compares the hit surface's slope against angleThreshold; non-RaycastHit arguments fail.
 */
using UnityEngine;

public class RaycastHitSlopeCondition : Condition {

	public CompareType compareType;
	public float angleThreshold;

	public override bool OnCheckCondition (object o) {
		if (!(o is RaycastHit)) {
			return false;
		}

		var hit = (RaycastHit)o;

		// Angle in degrees between the normal and up: flat ground gives 0, a vertical wall 90.
		var angle = Vector3.Angle(Vector3.up, hit.normal);
		return CompareHelper.Compare(angle, angleThreshold, compareType);
	}
}
