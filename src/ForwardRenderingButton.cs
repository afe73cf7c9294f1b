/*
 * Keeps a toggle button in step with the forward-rendering option, with index 1 meaning on and 0
 * off. It reads the option on menu update and writes it back on apply.
 */
using UnityEngine;

public class ForwardRenderingButton : MonoBehaviour
{
	public GUIToggleButton button;

	public void OnOptionsMenuUpdate()
	{
        int toggled = (GameOptionsMaster.instance.forwardRendering) ? (1) : (0);
        if (button.currentIndex != toggled)
		{
		    button.Next();
        }
	}

	public void OnOptionsApply()
	{
		GameOptionsMaster.instance.forwardRendering = (button.currentIndex == 1) ? (true) : (false);
	}

    void Start()
    {
        button = gameObject.GetComponent<GUIToggleButton>();
    }
}
