/*
 * Asks for confirmation, then reloads saved data through SaveMaster.InitialLoad.
 */
using UnityEngine;

public class LoadButtonAction : MonoBehaviour {

	public string dialogMessage = "Are you sure you want to load? You will lose any unsaved progress";
	
	public void OnButtonPressed() {
		GUIMaster.OpenDialog(dialogMessage, "Yes", "No", DialogCallback);
	}
	
	void DialogCallback(bool answer){
		if(answer){
			SaveMaster.InitialLoad();
		}
	}
}
