/*
 * Pushes the current GameOptionsMaster values into the options screen's toggles and sliders.
 * Stored values are converted to the scales the sliders use. The same scaling is undone by
 * OptionsController's properties when the player edits a value. Start fills only the two volume
 * sliders, then marks the sibling OptionsController as ready for sound updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicsMenuRefresher : MonoBehaviour {	
	public Toggle oldOceanGraphics, 
				  forwardRendering,
				  sunshafts,
				  bloom,
				  hdr,
				  shadows, 
				  invertYAxis, 
				  controllerEnabled,
				  fastLoadMode,
				  oldGrass,
				  alwaysShowKeyboardHotbar,
				  alwaysShowGamepadHotbar,
				  dynamicHotbar,
				  vSync;

	public Slider shadowResolution, fieldOfView, islandSpawnDistance, foliageDensity, foliageDistance, minIslandGenSpeed, targetIslandGenFPS, masterVolume, musicVolume, xSensitivity, ySensitivity;
	
	/// <summary>
	/// Refreshes the options UI.
	/// </summary>
	public void RefreshOptions()
	{
		// Each widget is overwritten from the stored option, so any edits not yet applied are lost
		// on refresh.
		oldOceanGraphics.isOn = GameOptionsMaster.instance.oldOceanGraphics;
		forwardRendering.isOn = GameOptionsMaster.instance.forwardRendering;
		sunshafts.isOn = GameOptionsMaster.instance.sunshafts;
		bloom.isOn = GameOptionsMaster.instance.bloom;
		hdr.isOn = GameOptionsMaster.instance.hdr;
		shadows.isOn = GameOptionsMaster.instance.shadows;
		invertYAxis.isOn = GameOptionsMaster.instance.invertYAxis;
		oldGrass.isOn = GameOptionsMaster.instance.oldGrass;
		alwaysShowKeyboardHotbar.isOn = GameOptionsMaster.instance.alwaysShowKeyboardHotbar;
		alwaysShowGamepadHotbar.isOn = GameOptionsMaster.instance.alwaysShowGamepadHotbar;
		dynamicHotbar.isOn = GameOptionsMaster.instance.dynamicHotbar;
		vSync.isOn = GameOptionsMaster.instance.vSync;
		
		shadowResolution.value = GameOptionsMaster.instance.shadowResolution;
		fieldOfView.value = GameOptionsMaster.instance.fieldOfView;
		controllerEnabled.isOn = GameOptionsMaster.instance.controllerEnabled;
		fastLoadMode.isOn = GameOptionsMaster.instance.fastLoadMode;
		islandSpawnDistance.value = GameOptionsMaster.instance.islandSpawnDistance;
		// Stored density is the slider value times 0.09, so a stored 0.09 shows as 1 on the
		// slider.
		foliageDensity.value = GameOptionsMaster.instance.foliageDensity / 0.09f;
		foliageDistance.value = GameOptionsMaster.instance.foliageDistance;
		minIslandGenSpeed.value = GameOptionsMaster.instance.minIslandGenSpeed;
		targetIslandGenFPS.value = GameOptionsMaster.instance.targetIslandGenFPS;
		// Maps stored sensitivity 0.1–5.0 onto a 1–100 slider: 0.1 gives 1, 5.0 gives 100, and the
		// default 3 gives about 59.6.
		xSensitivity.value = (GameOptionsMaster.instance.xSensitivity - 0.1f)*99f / 4.9f + 1f;
		ySensitivity.value = (GameOptionsMaster.instance.ySensitivity - 0.1f)*99f / 4.9f + 1f;
	}
	
	void Start () { 
		// Volumes are stored as 0–1 and shown as 0–100, so 0.5 appears as 50.
		masterVolume.value = GameOptionsMaster.instance.masterVolume*100;
		musicVolume.value = GameOptionsMaster.instance.musicVolume*100;
		// OptionsController.ApplySoundOptions returns early until this flag is set, so volumes are
		// pushed only after these sliders hold the loaded values. This expects an
		// OptionsController on the same GameObject.
		GetComponent<OptionsController>().sliderInitialized = true;
	}
}
