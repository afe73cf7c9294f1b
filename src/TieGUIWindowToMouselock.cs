/*
 * Closes this object's GUIWindow when the mouse locks and opens it when the mouse unlocks; with no
 * GUIWindow it does nothing.
 */
using UnityEngine;

public class TieGUIWindowToMouselock : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
        GUIWindow guiWindow = GetComponent<GUIWindow>();

        if (!guiWindow)
            return;

        MouseMaster.instance.lockEvent += guiWindow.Close;
        MouseMaster.instance.unlockEvent += guiWindow.Open;

	}
}
