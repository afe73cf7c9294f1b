using UnityEngine;

[System.Serializable]
public class GUIObjectText
{
	public string text;
	public GUIStyle textStyle;
	
	public bool textShadow = true;
	public Color textShadowColor = Color.black;
	/// <summary>
	/// Shadow offset in pixels, one right and one down unless changed.
	/// </summary>
	public Vector2 textShadowOffset = new Vector2(1, 1);
	public int shadowSize = 0;
	
	// getInsetFromPixelInset means this will edit this text inset
	// whenever the LateUpdate is called, so make sure the textInset
	// stays accurate and in sync with the up-to-date pixelInset
	public bool getInsetFromPixelInset;
	/// <summary>
	/// Rectangle the text is drawn into; it is overwritten each LateUpdate when
	/// getInsetFromPixelInset is set.
	/// </summary>
	public Rect textInset;
}
