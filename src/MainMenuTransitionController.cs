using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Takes the main menu into the game once a save slot has been chosen or made.
/// </summary>
public class MainMenuTransitionController : MonoBehaviour
{
    public static MainMenuTransitionController instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Loads the game scene, which plays the slot in SaveMaster.currentSaveID.
    /// </summary>
    public void StartGame()
    {
        SceneManager.LoadScene("DevTestScene");
    }
}
