/*
 * Makes the windows in each group mutually exclusive. At start, every group subscribes to its
 * windows' open events, and when one window opens, every other window in that group is closed.
 */
using UnityEngine;

[System.Serializable]
public class GUIWindowGroup
{
	public string name;
	public GUIWindow[] windows;
	
	public void RegisterOpenCallbacks()
	{
		foreach(GUIWindow window in windows)
			window.windowOpenedEvent += WindowOpenedCallback;
	}
	
	private void WindowOpenedCallback(GUIWindow window)
	{
		foreach(GUIWindow subWindow in windows)
			if(subWindow != window)
				subWindow.Close();
	}
}

public class GUIWindowGroups : MonoBehaviour
{
	public GUIWindowGroup[] windowGroups;
	
	private void Start()
	{
		foreach(GUIWindowGroup group in windowGroups)
		{
			group.RegisterOpenCallbacks();
		}
	}
}
