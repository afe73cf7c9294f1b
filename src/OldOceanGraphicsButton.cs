/*
 * Syncs a toggle button with the old-ocean-graphics option, with index 1 meaning enabled; it reads
 * the option on menu refresh and writes it back on apply.
 */
using UnityEngine;

public class OldOceanGraphicsButton : MonoBehaviour
{
	private GUIToggleButton button;

    public void Start()
    {
        button = GetComponent<GUIToggleButton>();
    }

    public void OnOptionsMenuUpdate()
	{
		int toggled = (GameOptionsMaster.instance.oldOceanGraphics) ? (1) : (0);
		if (button.currentIndex != toggled)
		{
			button.Next();
		}
	}

	public void OnOptionsApply()
	{
		GameOptionsMaster.instance.oldOceanGraphics = (button.currentIndex == 1) ? (true) : (false);
	}
}
