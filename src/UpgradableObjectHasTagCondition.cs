/*
 * Passes when an UpgradableObject's tags include requiredTag, inverted by not.
 */
using UnityEngine;

public class UpgradableObjectHasTagCondition : Condition {

	public UpgradableObject upgradableObject;
	public string requiredTag;
	public bool not;

	public override bool OnCheckCondition (object o) {
		var upgradable = upgradableObject;
		// With no assigned object, a RelativePosition argument's parent is searched first, then
		// the argument itself is tried as an UpgradableObject.
		if (upgradable == null) {
			if (o is RelativePosition) {
				var rp = (RelativePosition)o;
				if (rp.parent != null) {
					upgradable = rp.parent.GetComponentInChildren<UpgradableObject>();
					if (upgradable) {
						return CheckTagOnUpgradable(upgradable);
					}
				}
			}
			upgradable = o as UpgradableObject;
			if (upgradable != null) {
				return CheckTagOnUpgradable(upgradable);
			}
		} else {
			return CheckTagOnUpgradable(upgradable);
		}
		// When no object is found the result is false, even with not set.
		return false;
	}

	private bool CheckTagOnUpgradable (UpgradableObject upgradable) {
		foreach (var tag in upgradable.tags) {
			if (tag == requiredTag) {
				return !not;
			}
		}
		return not;
	}
}
