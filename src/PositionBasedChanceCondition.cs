/*
 * Passes when RandomLibrary.NormalizedRand, given a transform's virtual x and z, returns at most
 * chance.
 */
using UnityEngine;

public class PositionBasedChanceCondition : Condition {
	[Range(0f, 1f)]
	public float chance = 0.5f;
	public Transform positionTransform;

	public override bool OnCheckCondition (object o) {
		if (positionTransform == null) {
			// Falls back to this object's own transform and keeps it for later checks.
			positionTransform = transform;
		}
		var pos = positionTransform.GetVirtualPosition();
		var rand = RandomLibrary.NormalizedRand(pos.x, pos.z);
		return rand <= chance;
	}
}
