/*
 * Toggles the book view with the assigned credits text.
 */
using UnityEngine;

public class ToggleBookButtonAction : MonoBehaviour
{
	public TextAsset creditText;
    public void OnButtonPressed()
    {
        BookTextGUI.Toggle(creditText);
    }
}
