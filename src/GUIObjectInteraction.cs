using UnityEngine;

/// <summary>
/// Serializable so the inspector can edit it inline.
/// </summary>
[System.Serializable]
public class GUIObjectInteraction
{
	// Solo - only respond to mouse events that directly collide with this object (no children, and no parents)
	public bool solo;
	
	// Note that ignoreMouse is actually enabled when closed and disabled when open
	public bool ignoreMouse;
}
