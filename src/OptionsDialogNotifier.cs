/*
 * Each time the escapable window on this object opens, broadcasts OnOptionsMenuUpdate so
 * descendant option buttons reload their current values.
 */
using UnityEngine;

public class OptionsDialogNotifier : MonoBehaviour
{
	public void OnWindowOpen(GUIWindow window)
	{
		this.BroadcastMessage("OnOptionsMenuUpdate");
	}

    private void Start()
    {
        this.GetComponent<EscapableGUIWindow>().windowOpenedEvent += OnWindowOpen;
    }
}
