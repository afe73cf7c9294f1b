using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Class which controls the Load Menu.
/// </summary>
[RequireComponent(typeof(ConvertToSaveVersion2))]
public class LoadGameController : MonoBehaviour {	
	/// <summary>
	/// The dialog box controller.
	/// </summary>
	public DialogBoxController dialogBox;
	
	/// <summary>
	/// List of save button UIs.
	/// </summary>
	public Button[] saveButtons;
	
	public IslandGenVersion islandGenVersion;

	/// <summary>
	/// Shown before a save that needs upgrading is loaded; a Yes answer upgrades the save and then
	/// starts it.
	/// </summary>
	public string conversionDialogText = "This save file was created on an older version of Salt and needs to be upgraded. Doing so will make it incompatible if you revert to an older version of Salt. Would you like to continue with the save file upgrade?";
	
	/// <summary>
	/// The save conversion tool.
	/// </summary>
	private ConvertToSaveVersion2 saveConverter;
	
	/// <summary>
	/// Shows the Load menu.
	/// </summary>
	public void Open()
	{
		RefreshGUI();
	}
	
	/// <summary>
	/// Refreshes the GUI with current Save data
	/// </summary>
	public void RefreshGUI()
	{
		//first hide all options
		HideAllButtons();
		
		// Run after the buttons are hidden and before the slots are filled in.
		islandGenVersion.SetUpgradeButtonStates();
		
		//get the save names
		var saves = SaveMaster.GetSaveNames(6);
		
		//populate the available ones
		for (var i=0; i<saves.Length && i<saveButtons.Length; i++)
		{
			// An empty name marks an unused slot, so its button stays blank and disabled.
			if(saves[i] != string.Empty) {
				//set the text
				saveButtons[i].GetComponentInChildren<Text>().text = saves[i];
			
				//enable it
				saveButtons[i].enabled = true;
			}
		}
		
		//select first save
		if(saveButtons[0].enabled) {
			// Only an enabled first slot gets focus, so a gamepad starts on a save that can be
			// loaded.
			EventSystem.current.SetSelectedGameObject(saveButtons[0].gameObject);
		}
	}
	
	/// <summary>
	/// Hides all save buttons.
	/// </summary>
	private void HideAllButtons()
	{
		// Also clears stale names left over from a slot that has since been deleted.
		foreach(Button button in saveButtons) {
			button.GetComponentInChildren<Text>().text = string.Empty;
			button.enabled = false;
		}
	}
	
	/// <summary>
	/// Loads a slot, or asks first when its save must be upgraded.
	/// </summary>
	public void LoadGame(int SaveID)
	{
        if(saveConverter != null)
        {
			if (saveConverter.isConversionNeeded(SaveID)){
				DialogUI.instance.text=conversionDialogText;
				DialogUI.instance.Show(SaveUpgradeDialogCallback);
				// The slot ID is kept on the dialog so the callback can read it back after the
				// answer.
				DialogUI.instance.data=SaveID;
				return;
			}
        }
        else
        {
			// Without the converter no slot can be checked, so nothing is loaded.
			Debug.LogError("LoadGameController requires reference to ConvertToSaveVersion2", this);
            return;
        }
        //if there is no conflict with the save, just start the game
        StartGame(SaveID);
    }
	
	private void StartGame(int SaveID){
		//set the save ID
        SaveMaster.currentSaveID = SaveID;
		
		//start the game!
		MainMenuTransitionController.instance.StartGame();
    }
	
	/// <summary>
	/// Empty slots are ignored; otherwise the deletion needs confirming and the list is rebuilt.
	/// </summary>
	public void DeleteGameConfirmation(int saveNumber)
	{
		var saves = SaveMaster.GetSaveNames(6);
		if(saves[saveNumber] == string.Empty) {
			return;
		}
		
		DialogUI.instance.text = "Are you sure you want to delete this save?";
		DialogUI.instance.Show(answer => {
			if(answer) {
				DeleteGame(saveNumber);
				RefreshGUI();
			}
		});
	}
	
	public void DeleteGame(int saveNumber) {
		//delete the save
		SaveMaster.DeleteSave(saveNumber);
		// The slot's island-gen version is keyed by the slot number followed by
		// "IslandGenVersion".
		GlobalState.instance.DeleteInt(saveNumber+"IslandGenVersion");
	}
	
	/// <summary>
	/// A No answer loads nothing and leaves the save unconverted.
	/// </summary>
	private void SaveUpgradeDialogCallback(bool answer){
		if(answer){
			int saveID = (int)DialogUI.instance.data;
			saveConverter.ConvertIfNeeded(saveID);
			StartGame(saveID);
		}
	}
	
	private void Start () {
		//get the converter component
		saveConverter = GetComponent<ConvertToSaveVersion2>();
	}
}
