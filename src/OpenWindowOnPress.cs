/*
 * Opens the assigned window when the button is pressed.
 */
using UnityEngine;

public class OpenWindowOnPress : MonoBehaviour
{
    public GUIWindow window;
    public void OnButtonPressed()
    {
        window.Open();
    }
}
