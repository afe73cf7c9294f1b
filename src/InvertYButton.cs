/*
 * Mirrors the invert-Y option on the required toggle button, with index 1 meaning inverted; menu
 * update syncs the button and apply writes it back.
 */
using UnityEngine;

[RequireComponent(typeof(GUIToggleButton))]
public class InvertYButton : MonoBehaviour
{
	private GUIToggleButton button;

    public void Start()
    {
        button = GetComponent<GUIToggleButton>();
    }

    public void OnOptionsMenuUpdate()
	{
		int toggled = (GameOptionsMaster.instance.invertYAxis) ? (1) : (0);
		if (button.currentIndex != toggled)
		{
			button.Next();
		}
	}

	public void OnOptionsApply()
	{
		GameOptionsMaster.instance.invertYAxis = (button.currentIndex == 1) ? (true) : (false);
	}
}
