/*
 * Opens the configured URL with Application.OpenURL. If skipDialog is set this happens at once;
 * otherwise it waits for a "yes" in a GUIMaster dialog built from the configurable prompt and
 * button labels.
 */
using UnityEngine;

/// <summary>
/// Opens a URL.
/// </summary>
public class OpenURLButtonAction : MonoBehaviour {
	
	public string URL;
	public bool skipDialog=false;
	public string dialogText = "This will open an external web browser. Is this ok?";
	public string yesText="Yes";
	public string noText="Cancel";
	
	public void OnButtonPressed() {
		if(skipDialog) {
			Application.OpenURL(URL);
		} else {
			GUIMaster.OpenDialog(dialogText, yesText, noText, OnDialogCallback);
		}
	}
	
	private void OnDialogCallback(bool answer){
		if(answer){
			Application.OpenURL(URL);
		}
	}
}
