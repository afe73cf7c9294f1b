/*
 * Registers an input action that toggles the book showing textAsset. The mouse is unlocked when
 * the book is about to open and locked when it is about to close.
 */
using UnityEngine;

public class OpenBookOnButton : MonoBehaviour
{
    public TextAsset textAsset;
    public InputActionType input;

	private void Start()
	{
        InputMaster.Register(input, ToggleOpen);
	}

    private void ToggleOpen()
    {
        // Checked before toggling, so draw gives the state before this press.
        if (!BookTextGUI.instance.rootGUIObject.appearance.draw)
        {
            MouseMaster.UnlockMouse();
        }
        else
        {
            MouseMaster.LockMouse();
        }
        BookTextGUI.Toggle(textAsset);
    }
}
