using UnityEngine;

public class RaycastHitPointUnderwaterCondition : Condition {
	public bool not;

	public override bool OnCheckCondition (object o) {
		if (!(o is RaycastHit)) {
			return false;
		}
		var hit = (RaycastHit)o;
		// The ocean height at the hit point is compared with the hit point's y.
		var oceanHeight = OceanMaster.HeightAtGlobalLoc(hit.point);
		return (oceanHeight > hit.point.y) ^ not;
	}
}
