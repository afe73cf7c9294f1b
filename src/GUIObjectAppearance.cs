/*
 * Holds serializable drawing settings: visibility flags, a texture with tint and scale mode,
 * sizing and screen-spanning flags, a GUI depth and a transparency-inheritance flag.
 */
using UnityEngine;

[System.Serializable]
public class GUIObjectAppearance
{
	public bool draw = true;
	public bool invisible;
	
	public Texture texture;
	public Color textureColor = new Color(1, 1, 1, 1);
	public ScaleMode textureScaleMode = ScaleMode.ScaleAndCrop;
	
	public bool sizeFromTexture;
	public bool spanScreenWidth;
	public bool spanScreenHeight;
	
	public int guiDepth = 100;
	
	public bool inheritTransparency;
}
