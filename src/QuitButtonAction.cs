/*
 * Asks for confirmation, then either closes the application or loads the MainMenu scene, depending
 * on quitToDesktop. Button presses use a GUIMaster dialog. IAction.DoAction uses DialogUI instead,
 * and both paths share the same callback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitButtonAction : MonoBehaviour, IAction {
    public bool quitToDesktop = true;
	
	
	public string dialogMessage = "Are you sure you want to quit? You will lose any unsaved progress.";
	
	public void OnButtonPressed() {
		GUIMaster.OpenDialog(dialogMessage, "Yes", "No", DialogCallback);
	}
	
	private void DialogCallback(bool answer){
		if(answer){
            if (quitToDesktop)
            {
                // Application.Quit has no effect inside the Unity editor.
                Application.Quit();
            }
            else
            {
                SceneManager.LoadScene("MainMenu");
            }
		}
	}

    public void DoAction(object o)
    {
        DialogUI.instance.text = dialogMessage;
        DialogUI.instance.Show(DialogCallback);
    }
}
