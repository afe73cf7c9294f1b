/*
 * Erases all saves after confirmation. The button closes its enclosing window, asks a yes/no
 * question, clears saves on yes, and reopens the window either way.
 */
using UnityEngine;

public class MainMenuClearSavesButtonAction : MonoBehaviour
{
    public string dialogMessage = "This will erase all saved data. Are you sure?";
    public void OnButtonPressed()
    {
        GUIWindow window = transform.GetComponentInAncestors<GUIWindow>();
        window.Close();
        GUIMaster.OpenDialog(dialogMessage, "Yes", "No", DialogCallback);
    }

    void DialogCallback(bool answer)
    {
        if (answer)
        {
            SaveMaster.ClearSaves();
        }
        // The enclosing window is looked up again here rather than kept from the button press.
        GUIWindow window = transform.GetComponentInAncestors<GUIWindow>();
        window.Open();
    }
}
