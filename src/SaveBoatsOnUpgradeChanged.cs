using UnityEngine;

[RequireComponent(typeof(UpgradableObject))]
public class SaveBoatsOnUpgradeChanged : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Saves on every add or remove, including each upgrade restored while loading.
		GetComponent<UpgradableObject>().upgradeChangeEvent += OnUpgradesChanged;
	}

	private void OnUpgradesChanged () {
		//prevent save from triggering position save, dramatically increases save time
		BoatMaster.instance.positionSaveEnabled = false;
		SaveMaster.Save(BoatMaster.instance);
		// Must be restored after Save so later saves include positions again.
		BoatMaster.instance.positionSaveEnabled = true;
	}
}
