/*
 * Deletes one save after confirmation. The button closes its parent window, asks a yes/no
 * question, deletes save saveID only on yes, and reopens the window for either answer.
 */
using UnityEngine;

public class DeleteSaveButtonAction : MonoBehaviour
{
    public int saveID;
    private GUIWindow parentWindow;

    void Start()
    {
        // The parent window is found once in Start and reused for both closing and reopening.
        parentWindow = transform.GetComponentInAncestors<GUIWindow>();
    }

    public void OnButtonPressed()
    {
        parentWindow.Close();
        GUIMaster.OpenDialog("Are you sure you want to delete the save?", "Yes", "No", OnDialogResponse);
    }

    void OnDialogResponse(bool choice)
    {
        if (choice)
        {
            SaveMaster.DeleteSave(saveID);
        }
        parentWindow.Open();
    }
}
