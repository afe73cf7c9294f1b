/*
 * Places an upgrade onto an existing object. The aim is valid only when the hit object, or its
 * linked partner, has an UpgradableObject that passes every Condition on upgradePrefab. After
 * placement, the upgrade prefab is instantiated at the preview pose and given to AddUpgrade; if
 * AddUpgrade refuses it, the upgrade is destroyed and a message is shown.
 */
using UnityEngine;

public class PlayerPlaceUpgrade : PlayerPlaceObject {
	
	public GameObject upgradePrefab;

	UpgradableObject _upgradableObject;

	/// <summary>
	/// Compared by reference. The lookup is skipped only when the very same object is passed again
	/// and an UpgradableObject is already cached.
	/// </summary>
	object _lastConditionParam;

	protected override bool CheckInternalConditions(object o) {
		if(base.CheckInternalConditions(o)) {
			if(_lastConditionParam == null || o != _lastConditionParam || _upgradableObject == null) {

				_lastConditionParam = o;

				if(!(o is RaycastHit)) {
					return false;
				}

				RaycastHit hit = (RaycastHit)o;
				if(hit.transform) {
					Transform t = hit.transform;
					LinkedTransform linkedScript = t.GetComponent<LinkedTransform>();
					// A linked transform that is not the master redirects the search to its
					// partner.
					if(linkedScript && !linkedScript.master && linkedScript.other) {
						t = linkedScript.other.transform;
					}

					_upgradableObject = t.GetComponentInChildren<UpgradableObject>();
					if(_upgradableObject == null) {
						return false;
					}
				}
				else {
					return false;
				}
			}

			if(_upgradableObject != null) {
				// The upgrade's conditions are checked against the UpgradableObject, not against
				// the hit.
				Condition[] conditions = upgradePrefab.GetComponents<Condition>();
				foreach(Condition condition in conditions) {
					if(!condition.CheckCondition(_upgradableObject)) {
						return false;
					}
				}

				return true;
			}
		}
		return false;
	}

	protected override void OnPlaced(GameObject newGO, RelativePosition rp) {
		base.OnPlaced(newGO, rp);
		
		// rp.parent is the transform of the hit that Place recorded.
		if(rp.parent == null) {
			Debug.LogError(name + " PlayerPlaceUpgrade.OnPlaced had null RelativePosition.parent", this);
			return;
		}

		GameObject upgrade = Instantiate(upgradePrefab) as GameObject;
		ObjectUpgrade upgradeScript = upgrade.GetComponent<ObjectUpgrade>();
		if(upgradeScript == null) {
			Debug.LogError(name + "had null upgrade in OnPlaced function");
		}

		// Resolves the link the same way as the condition check, so the upgrade goes to the object
		// that was checked.
		Transform t = rp.parent;
		LinkedTransform linkedScript = t.GetComponent<LinkedTransform>();
		if(linkedScript && !linkedScript.master && linkedScript.other) {
			t = linkedScript.other.transform;
		}

		UpgradableObject parentUpgradeScript = t.GetComponentInChildren<UpgradableObject>();
		if(parentUpgradeScript) {
			// The upgrade takes the preview's pose before AddUpgrade is called.
			upgradeScript.transform.position = rp.position;
			upgradeScript.transform.rotation = rp.rotation;
			if(!parentUpgradeScript.AddUpgrade(upgradeScript)) {
				Destroy(upgrade);
				GUIMaster.ShowInfoText("Could not add upgrade");
			}
		}
		else {
			print("no upgradable");
		}
	}
}
