/*
 * Debug switch that detaches this GameObject's ObjectUpgrade from target and, if removal
 * succeeded, unparents it.
 */
using UnityEngine;

public class DebugRemoveUpgrade : BooleanSwitch {

	public UpgradableObject target;

	protected override void OnButtonPressed ()
	{
		ObjectUpgrade upgrade = GetComponent<ObjectUpgrade>();
		ObjectUpgrade removedUpgrade = target.RemoveUpgrade(upgrade);
		if (removedUpgrade != null) {
			removedUpgrade.transform.parent = null;
			// With no parent, localPosition is the world position, so the upgrade lands at the
			// world origin.
			removedUpgrade.transform.localPosition = Vector3.zero;
		}
	}
}
