/*
 * Dialog for up to six save slots. On open it hides every button, then labels and shows one for
 * each non-empty save name. It refreshes again if a save is deleted while open. Pressing button n
 * sets the current save ID to n-1 and loads the main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadGameDialog: EscapableGUIWindow
{
	public GUIButton[] saveButtons;

    protected override void OnOpen()
    {
        RefreshGUI();
		// Subscribed on each open and removed in OnClose, so repeated opens do not stack handlers.
		SaveMaster.instance.onSaveDeletedEvent += RefreshGUI;
        base.OnOpen();
    }
		
	private void RefreshGUI()
	{
        HideAllButtons();

        string[] saves = SaveMaster.GetSaveNames(6);
        // Bounded by both arrays, so having more saves than buttons, or the reverse, never
        // overruns.
        for (int i = 0; i < saves.Length && i < saveButtons.Length; i++)
        {
            // Empty names mark unused slots, and their buttons stay hidden after HideAllButtons.
            if(saves[i] != string.Empty)
            {
                saveButtons[i].text.text = saves[i];
                saveButtons[i].Show();
            }
        }
	}

    protected override void OnClose()
    {
        base.OnClose();
		SaveMaster.instance.onSaveDeletedEvent -= RefreshGUI;
    }

    private void HideAllButtons()
    {
        foreach (GUIButton button in saveButtons)
        {
            button.Hide();
        }
    }

    protected override void OnStart()
    {
        base.OnStart();
        // Exactly six buttons are wired here, so saveButtons needs at least six entries.
        saveButtons[0].buttonPressedEvent += Save1Pressed;
        saveButtons[1].buttonPressedEvent += Save2Pressed;
        saveButtons[2].buttonPressedEvent += Save3Pressed;
        saveButtons[3].buttonPressedEvent += Save4Pressed;
        saveButtons[4].buttonPressedEvent += Save5Pressed;
        saveButtons[5].buttonPressedEvent += Save6Pressed;
    }

    private void Save1Pressed()
    {
        SaveMaster.currentSaveID = 0;
        LoadMainScene();
    }

    private void Save2Pressed()
    {
        SaveMaster.currentSaveID = 1;
        LoadMainScene();
    }

    private void Save3Pressed()
    {
        SaveMaster.currentSaveID = 2;
        LoadMainScene();
    }

    private void Save4Pressed()
    {
        SaveMaster.currentSaveID = 3;
        LoadMainScene();
    }

    private void Save5Pressed()
    {
        SaveMaster.currentSaveID = 4;
        LoadMainScene();
    }

    private void Save6Pressed()
    {
        SaveMaster.currentSaveID = 5;
        LoadMainScene();
    }

    private void LoadMainScene()
    {
        // Every slot loads this same scene; only currentSaveID tells which save is used.
        SceneManager.LoadScene("DevTestScene");
    }
}
