/*
 * Closes the previously remembered window, then remembers the one passed in.
 */
using UnityEngine;

public class GUIKeepOnlyOneActive : MonoBehaviour
{
    private GUIWindow window;

	public void SwitchWindow(GUIWindow w)
	{
		if(window)
		{
			window.Close();
		}
        window = w;
	}
}
