using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Action which performs logic from the data on the NewGame screen.
/// </summary>
public class CreateNewGameButtonAction : MonoBehaviour {
	public GUIObject nameTextbox;
	public GUIObject seedbox;
	
	//two numbers to use to reference which button is pressed
	public GUIToggle customSeedToggle;
	public GUIToggle hardcoreToggle;
	
	/// <summary>
	/// Builds the new save's parameters from the screen, creates the save and loads the game scene.
	/// </summary>
	public void OnButtonPressed ()
	{
		//empty save params
		NewSaveParams saveParams = new NewSaveParams();
		
		//set seed on save params
		if(customSeedToggle.currentIndex == 1) {
			//example string:"8745109385091890481923"
			saveParams.seedString = seedbox.text.text;
			
			//hash the seed
			// Animator.StringToHash is the same in every run, so the same text gives the same island.
			int intSeed = Animator.StringToHash(seedbox.text.text);
			saveParams.seed = intSeed;
			print ("hashed seed");
		} else {
			//default seed
			saveParams.seed = 98354824;
			saveParams.seedString = "default";
			print ("using default seed");
		}
		
		//check if hardcore enabled
		if(hardcoreToggle.currentIndex == 1) {
			saveParams.hardcore = true;
		}
		
		//get name of the save from textbox
		string nameCheck = nameTextbox.text.text;
		// A blank name gets a numbered one, e.g. "Game 3".
		if(nameCheck.Equals(string.Empty))
			nameCheck = "Game " + GetSaveNumber();
		
		saveParams.name = nameCheck;
		saveParams.saveVersion = 2;
		
		//attempt to create a new save with save params
		int saveID = SaveMaster.AddSave(saveParams);
		
		//load the new game if save creation succesful
		if(saveID >= 0){
			SaveMaster.currentSaveID = saveID;
			SceneManager.LoadScene("DevTestScene");
		}
		else {
			Debug.LogError ("Could not find an empty save.");
		}
	}
	
	/// <summary>
	/// The counter lives in PlayerPrefs and grows by one on every call; the first value is 1, and
	/// it is not reset when saves are deleted.
	/// </summary>
	private int GetSaveNumber(){
		int theNumber;
		//update save number
		if(PlayerPrefs.HasKey("SaveNumber")) {
			theNumber = PlayerPrefs.GetInt ("SaveNumber");
			theNumber++;
		} else {
			theNumber = 1;
		}
		//set the player pref
		PlayerPrefs.SetInt ("SaveNumber", theNumber);
		return theNumber;
		
	}
}
