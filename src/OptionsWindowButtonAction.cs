/*
 * Contains a dialog callback that reloads saved data on "yes".
 */
using UnityEngine;

public class OptionsWindowButtonAction : MonoBehaviour {

	public void OnButtonPressed() {

	}

	void DialogCallback(bool answer){
		if(answer){
			SaveMaster.InitialLoad();
		}
	}
}
