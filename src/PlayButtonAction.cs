/*
 * Continues into the test scene when the current save ID is valid, and otherwise opens the
 * new-game window.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PlayButtonAction : MonoBehaviour
{
    public GUIWindow newGameWindow;
    public void OnButtonPressed()
    {
        if (SaveMaster.IsValidSaveID(SaveMaster.currentSaveID))
        {
            SceneManager.LoadScene("DevTestScene");
        }
        else
        {
            newGameWindow.Open();
        }
    }
}
