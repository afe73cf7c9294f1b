/*
 * Loads SaveMaster's current save through loadGameController, but only when that ID is valid;
 * otherwise pressing does nothing.
 */
using UnityEngine;

public class ContinueButtonAction : MonoBehaviour {
    public LoadGameController loadGameController;

	public void OnButtonPressed(){
		if (SaveMaster.IsValidSaveID(SaveMaster.currentSaveID)) {
            loadGameController.LoadGame(SaveMaster.currentSaveID);
        }
	}
}
