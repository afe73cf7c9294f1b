/*
 * Copies the stored master and music volumes into two sliders, once at Start and again whenever
 * RefreshOptions is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundMenuRefresher : MonoBehaviour {
	public Slider masterVolumeSlider;
	public Slider musicVolumeSlider;
	
	/// <summary>
	/// Refreshes the options UI.
	/// </summary>
	public void RefreshOptions()
	{
		// Values are assigned unscaled, without the ×100 that GraphicsMenuRefresher applies.
		masterVolumeSlider.value = GameOptionsMaster.instance.masterVolume;
		musicVolumeSlider.value = GameOptionsMaster.instance.musicVolume;
	}
	
	void Start () { 
		RefreshOptions();
	}
}
