/*
 * Changes scene fog by setting GlobalFog's start distance and RenderSettings fog density, and
 * keeps the values found at Awake so SetDefault can restore them.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class FogMaster : MonoBehaviour 
{
	public GlobalFog globalFog;
	public static FogMaster instance;

	float _defaultDensity;
	float _defaultStartDistance;

	public void SetDefault()
	{
		SetFog(_defaultDensity, _defaultStartDistance);
	}

	public void SetFog(float density, float startDistance)
	{
		globalFog.startDistance = startDistance;
		RenderSettings.fogDensity = density;
	}

	/// <summary>
	/// The defaults must be captured before anything calls SetFog, which is why this happens in
	/// Awake.
	/// </summary>
	public void Awake()
	{
		instance = this;

		_defaultDensity = RenderSettings.fogDensity;
		_defaultStartDistance = globalFog.startDistance;
	}
}
