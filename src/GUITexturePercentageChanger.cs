using UnityEngine;

/// <summary>
/// Shows one of several textures on this object's GUITexture, picked by a percentage: textures[0]
/// at 0 and the last one at 1, e.g. with 5 textures 0.3 picks textures[1].
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class GUITexturePercentageChanger : MonoBehaviour
{
	[Tooltip("From empty to full.")]
	public Texture[] textures;

	/// <summary>
	/// Percentage from 0 to 1; values outside that range pick the first or last texture.
	/// </summary>
	public void SetTexture(float percentage)
	{
		if(textures == null || textures.Length == 0)
			return;

		int index = Mathf.RoundToInt(Mathf.Clamp01(percentage) * (textures.Length - 1));
		GetComponent<GUITexture>().texture = textures[index];
	}
}
