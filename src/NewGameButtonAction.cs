/*
 * Starts the new-game flow only when a free save slot exists. Otherwise it shows a dialog saying
 * the save limit is reached, with no callback.
 */
using UnityEngine;

public class NewGameButtonAction : MonoBehaviour
{
	public GUIAnimation guiAnimation;
	public int maxSaves = 3;
    public void OnButtonPressed()
    {
        int emptyID;
        // With the default maxSaves of 3, the value passed is 2.
        bool found = SaveMaster.FindEmptySaveSlot(maxSaves - 1, out emptyID);
        if (!found)
        {
            GUIMaster.OpenDialog("You have the maximum number of saves. Please delete one before creating a new one",
                                    "Cancel",
                                    "OK",
                                    null);
        }
        else
        {
            // Toggling the animation is what opens the new-game screen here.
            guiAnimation.Toggle();
        }
    }
}
