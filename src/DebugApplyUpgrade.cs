/*
 * Debug switch that tries to attach this GameObject's ObjectUpgrade to an UpgradableObject under
 * target and prints the result.
 */
using UnityEngine;

[RequireComponent(typeof(ObjectUpgrade))]
public class DebugApplyUpgrade : BooleanSwitch {

	public Transform target;

	protected override void OnButtonPressed ()
	{
		ObjectUpgrade upgrade = GetComponent<ObjectUpgrade>();
		UpgradableObject upg = target.GetComponentInChildren<UpgradableObject>();
		//place upgrade on object
		if (!upg) {
			return;
		}
		if (upg.AddUpgrade(upgrade)) {
			print("Added upgrade");
		}
		else {
			print("failed to add upgrade");
		}
	}
}
