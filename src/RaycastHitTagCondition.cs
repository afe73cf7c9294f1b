/*
 * Passes when the hit object's transform has requiredTag, inverted by not; non-RaycastHit
 * arguments fail.
 */
using UnityEngine;

public class RaycastHitTagCondition : Condition {
	public string requiredTag;
	public bool not;

	public override bool OnCheckCondition (object o) {
		if (!(o is RaycastHit)) {
			return false;
		}

		var hit = (RaycastHit)o;

		return hit.transform.CompareTag(requiredTag) ^ not;
	}
}
