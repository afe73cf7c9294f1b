/*
 * Asks before overwriting the save and calls SaveMaster.Save on confirmation.
 */
using UnityEngine;

public class SaveButtonAction : MonoBehaviour {

	public string dialogMessage = "This will overwrite the previous save. Are you sure?";
	
	public void OnButtonPressed() {
		if(CheckConditions())
			GUIMaster.OpenDialog(dialogMessage, "Yes", "No", DialogCallback);
	}
	
	void DialogCallback(bool answer){
		// Conditions are checked again here because they could change while the dialog was open.
		if(answer && CheckConditions()){
			SaveMaster.Save();
		}
	}
	
	private bool CheckConditions (){
		// Returns true in every case, so both checks pass.
		return true;
	}
}
