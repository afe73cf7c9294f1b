/*
 * Shows a splash screen that moves on after screenDurationSeconds or as soon as a registered input
 * or any key is pressed. Moving on either quits the application or loads the scene named MainMenu.
 */
using UnityEngine;

public class PelnomexLogoLogic : MonoBehaviour {
    public bool exitOnDone;
    public float screenDurationSeconds = 5.0f;

    void Start() {
        // Invoke finds the method by its name as a string, so renaming ContinueToMenu silently
        // stops the timer.
        Invoke("ContinueToMenu", screenDurationSeconds);

        var inputs = new InputName[]{
            InputName.Jump,
            InputName.Interact,
            InputName.Pickup,
            InputName.Cancel,
            InputName.Escape
        };

        foreach (var i in inputs) {
            // Each listed input calls OnInput when pressed, through the shared default input
            // context.
            SaltInputManager.instance.defaultContext.Register(i, InputPressType.Pressed, OnInput);
        }
    }

    void OnInput(InputData data) {
        ContinueToMenu();
    }

    void Update() {
        
    }
    void OnGUI() {
        // Unity can call OnGUI several times per frame, and any of those calls sees the key press.
        if (Input.anyKeyDown) {
            ContinueToMenu();
        }
    }

    void ContinueToMenu() {
        if (exitOnDone) {
            // Application.Quit has no effect in the Editor.
            Application.Quit();
        }
        else {
            UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
        }
    }
}
