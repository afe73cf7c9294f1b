/*
 * Tracks an island generation version for each save slot in GlobalState under
 * "<slot>IslandGenVersion" and sets the matching upgrade buttons. A slot's button is enabled only
 * if the slot has a save name and a version below 2. Upgrading stores the new version, copies a
 * count from that slot's WorldState into GlobalState, and writes both out immediately.
 */
using UnityEngine;

public class IslandGenVersion : MonoBehaviour {
	public UIElement[] UpgradeButtonElements;

	public void SetUpgradeButtonStates () {
		var saveNames = SaveMaster.GetSaveNames (6);
		
		// Each returned slot index is used directly as a button index.
		for (int i = 0; i < saveNames.Length; i++) {
			if (!string.IsNullOrEmpty (saveNames[i])) {
				SetUpgradeButtonState(i);
			}
			else {
				SetButtonState(i, false);
			}
		}
	}

	//Updates a upgrade button's active state
	public void SetUpgradeButtonState (int saveIndex) {
		int version = GetIslandGenVersionForSave(saveIndex);
		// A slot never upgraded reads 0 from GlobalState, so its button shows.
		if (version < 2) {
			SetButtonState(saveIndex, true);
		}
		else {
			SetButtonState(saveIndex, false);
		}
	}

	public int GetIslandGenVersionForSave (int saveIndex) {
		// Slot 3 reads the key "3IslandGenVersion".
		int version = GlobalState.instance.GetInt (saveIndex + "IslandGenVersion" );
		return version;
	}

	public void SetIslandGenVersionForSave (int saveIndex, int newVersion) {
		string saveString = saveIndex.ToString();
		// Loads the slot's world state first, so the CartographerGridsMarkedCorrectly value read
		// below belongs to this slot.
		WorldState.instance.OnLoad(saveString);

		GlobalState.instance.SetInt (saveIndex + "IslandGenVersion", newVersion);

		int current = WorldState.instance.GetInt("CartographerGridsMarkedCorrectly");
		GlobalState.instance.SetInt (saveIndex + "FreeIslandMarks", current);

		// Saves now instead of waiting for GlobalState's dirty check in Update; PlayerPrefs.Save
		// then flushes preferences to disk.
		GlobalState.instance.OnSave(string.Empty);
		PlayerPrefs.Save();
	}

	public void SetIslandGenVersion2 (int saveIndex) {
		SetIslandGenVersionForSave(saveIndex, 2);
	}

	void SetButtonState (int saveIndex, bool newState) {
		// An index past the array logs an error instead of throwing.
		if (saveIndex < UpgradeButtonElements.Length) {
			UpgradeButtonElements[saveIndex].SetState(newState);
		}
		else {
			Debug.LogError("Button index out of bounds", this);
		}
	}
}
