/*
 * Asks for confirmation through a GUIMaster dialog, then erases all saves through SaveMaster.
 * After that it can show a confirmation message and play a sound.
 */
using UnityEngine;

public class ClearSavesButtonAction : MonoBehaviour {

	public bool showInfoText = true;
	public string dialogMessage = "This will erase all saved data. Are you sure?";
	
	public AudioClip completionSound;

	public void OnButtonPressed() {
		GUIMaster.OpenDialog(dialogMessage, "Yes", "No", DialogCallback);
	}
	
	private void DialogCallback(bool answer){
		if(answer){
			SaveMaster.ClearSaves();
			if(showInfoText)
				GUIMaster.ShowInfoText("Saves cleared");
			// The Unity object check skips the sound when no clip is assigned.
			if(completionSound)
				SoundMaster.PlayQuick(completionSound);
		}
	}
}
