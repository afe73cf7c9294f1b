using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Save-slot button: an empty slot opens seed selection, a used slot loads its save.
/// </summary>
public class SaveFileButtonAction : MonoBehaviour
{
    public int saveFileID;
    public GUIObject seedSelectDialog;
    public void OnButtonPressed()
    {
        GUIObject scr = GetComponent<GUIObject>();
        // The label text decides the slot state, so a save whose label reads "Empty" is treated as
        // empty.
        if (scr.text.text == "Empty")
        {
            scr.Hide();
            seedSelectDialog.Show();
        }
        else
        {
            // The slot becomes the current save before the scene loads, for the loaded scene to read.
            SaveMaster.currentSaveID = saveFileID;
            SceneManager.LoadScene("DevTestScene");
        }
    }

    private void OnSeedSelected(string seed)
    {

    }
}
