/*
 * ExitGame quits the application, which the editor ignores.
 */
using UnityEngine;

public class MainMenuExitButtonAction : MonoBehaviour {
	public void ExitGame(){
		Application.Quit();
	}
}
