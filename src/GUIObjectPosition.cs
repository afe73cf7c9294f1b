using UnityEngine;

// This is the data
[System.Serializable]
public class GUIObjectPosition
{
	/// <summary>
	/// Screen rectangle in pixels; its x and y are offsets from the anchor corner, or from the
	/// center when centerX or centerY is set.
	/// </summary>
	public Rect pixelInset;

	// To anchor an object in the middle, use center parameters in combination with the corner parameters
	// In other words, the inset is treated as an offset from the center instead of from the corner
	public bool centerX; // Centers the object pixel X
	public bool centerY;

	public bool insetForScreenEdge;
	public GUIObject.GUIObjectScreenEdge edgePosition;
	
	// If a parent GUIObject is disabled, this object can still be enabled unless it is also disabled
	// forceGlobalPosition bypasses this feature, and will keep updating its position
	// even if a parent object is disabled
	public bool forceGlobalPosition;

	/// <summary>
	/// When set, the X inset is measured in the opposite direction.
	/// </summary>
	public bool inverseXInset;
	public bool inverseYInset;
	
	// Sometimes you don't want to use the transform position at all; you want to rely on only the insets
	// and anchors in this object
	// For example, if you put this script into 3d space, and the transform will potentially move in 3D,
	// the GUI will be attached to a point that moves around, so you may want to either move the transform
	// pivot point back to the corner, or use this as a way to bypass the transform position in favor
	// of only the insets and anchors
	public bool ignoreTransformPosition;

	/// <summary>
	/// References to other GUIObjects used for placement; either may stay null.
	/// </summary>
	public GUIObject lockTarget;
	public GUIObject relativeOverrideTarget;
}
