using UnityEngine;
using UnityEngine.UI;


//Class for the "New Game" button in the main menu
public class CreateNewGameButtonActionBeta : MonoBehaviour {
    [Header("GUI Elements")]
    public InputField nameTextbox;
    public InputField seedbox;
    public Toggle customSeedToggle;
    public Toggle hardcoreToggle;
    public DialogBoxController dialogBox;

    readonly int defaultSeed = 0; //The default seed if the toggle is off


	public void OnButtonPressed(){
		NewSaveParams param = new NewSaveParams();
		
		//Seed
		if (customSeedToggle.isOn) {
			param.seedString = seedbox.text;
            // Animator.StringToHash is the same in every run, so the same text gives the same island.
            int seed = Animator.StringToHash(seedbox.text);
            param.seed = seed;
            Debug.Log("Custom seed: " + seedbox.text);
        }
        else {
            param.seed = defaultSeed;
            param.seedString = "default";
        }
		
		//Hardcore mode
		if (hardcoreToggle.isOn){
			param.hardcore = true;
		}
		else{
			param.hardcore = false;
		}
		
		//Name
		string n = nameTextbox.text;
		// Blank names fall back to "Game N". N is a counter kept across sessions, and it advances
		// even if adding the save fails.
		if (n.Equals(string.Empty)){
			n = "Game " + GetSaveNumber();
		}
		param.name = n;
		param.saveVersion = 2;
		
		//Add
		int newGameSaveIndex = SaveMaster.AddSave(param);
		
		//If there is an empty save slot, begin game.
		if (newGameSaveIndex >= 0){
			SaveMaster.currentSaveID = newGameSaveIndex;
            // Written straight into the new save's stored state before the game starts.
            SetIslandGenVersionForSave(newGameSaveIndex, 2); //The new island generation code comes into play for new saves
            MainMenuTransitionController.instance.StartGame();	
		}
        //Otherwise, show an error dialog.
		else{
			Debug.LogError("Could not find an empty save.");
			ShowErrorDialog();
		}
	}

    int GetSaveNumber() {
        int n;
        // The first call gives 1, and each later call gives one more than the stored value.
        if (PlayerPrefs.HasKey("SaveNumber")) {
            n = PlayerPrefs.GetInt("SaveNumber");
            n++;
        }
        else {
            n = 1;
        }

        PlayerPrefs.SetInt("SaveNumber", n);

        return n;
    }

    void ShowErrorDialog() {
        DialogUI.instance.text = "All save slots are full. Please delete one before creating a new game.";
        DialogUI.instance.Show(null);
    }

    //Save data is stored in a dictionary managed by the singleton class WorldState.
    //Whenever versions such as the island generation version need to be updated historically, it requires touching every save
    //You can also use WorldState.instance.SetInt() and .OnSave() to edit the state of any int in a given save.
    public void SetIslandGenVersionForSave(int saveIndex, int newVersion) {
        string saveIDstring = saveIndex.ToString();
        // Load, edit, save: the whole state of that save is read into WorldState and written back
        // out. Doing it in this order keeps the save's other values.
        WorldState.instance.OnLoad(saveIDstring);
        WorldState.instance.SetInt("IslandGenVersion", newVersion);
        WorldState.instance.OnSave(saveIDstring);
        // Flushes to disk at once, so the version survives a crash before the next save.
        PlayerPrefs.Save();
    }
}
