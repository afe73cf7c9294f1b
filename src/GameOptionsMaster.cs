using UnityEngine;
using System;

/// <summary>
/// Holds the global game options. Each is kept in PlayerPrefs under its field name and loaded in
/// Awake, so listeners read the saved values from their Start on. Values are stored in their raw
/// units (foliage density as slider×0.09, volume 0–1, sensitivity 0.1–5).
/// </summary>
public class GameOptionsMaster : MonoBehaviour {
	public static GameOptionsMaster instance;

	/// <summary>
	/// Raised after saveGlobalOptions has saved the options.
	/// </summary>
	public event Action onOptionsUpdated;
	/// <summary>
	/// Raised by ApplySoundOptions, after a volume change.
	/// </summary>
	public event Action onSoundOptionsUpdated;

	// Graphics
	public bool oldOceanGraphics;
	public bool forwardRendering;
	public bool sunshafts = true;
	public bool bloom = true;
	public bool hdr = true;
	public float foliageDensity = 1f;
	public float foliageDistance = 250f;
	public bool oldGrass;
	public bool shadows = true;
	public int shadowResolution = 2;
	public int shadowDistance = 2;
	public float fieldOfView = 60f;
	public bool vSync = true;

	// Sound
	public float masterVolume = 1f;
	public float musicVolume = 1f;

	// Controls
	public bool invertYAxis;
	public bool controllerEnabled = true;
	public float xSensitivity = 3f;
	public float ySensitivity = 3f;
	public bool dynamicHotbar = true;
	public bool alwaysShowKeyboardHotbar;
	public bool alwaysShowGamepadHotbar;

	// Island generation
	public bool fastLoadMode;
	[Tooltip("1 to 3, from near to far.")]
	public int islandSpawnDistance = 2;
	public int minIslandGenSpeed = 5;
	public int targetIslandGenFPS = 45;

	void Awake() {
		instance = this;
		LoadGlobalOptions();
	}

	/// <summary>
	/// Saves every option and tells the listeners of onOptionsUpdated.
	/// </summary>
	public void saveGlobalOptions() {
		SaveBool(oldOceanGraphics, "oldOceanGraphics");
		SaveBool(forwardRendering, "forwardRendering");
		SaveBool(sunshafts, "sunshafts");
		SaveBool(bloom, "bloom");
		SaveBool(hdr, "hdr");
		PlayerPrefs.SetFloat("foliageDensity", foliageDensity);
		PlayerPrefs.SetFloat("foliageDistance", foliageDistance);
		SaveBool(oldGrass, "oldGrass");
		SaveBool(shadows, "shadows");
		PlayerPrefs.SetInt("shadowResolution", shadowResolution);
		PlayerPrefs.SetInt("shadowDistance", shadowDistance);
		PlayerPrefs.SetFloat("fieldOfView", fieldOfView);
		SaveBool(vSync, "vSync");
		PlayerPrefs.SetFloat("masterVolume", masterVolume);
		PlayerPrefs.SetFloat("musicVolume", musicVolume);
		SaveBool(invertYAxis, "invertYAxis");
		SaveBool(controllerEnabled, "controllerEnabled");
		PlayerPrefs.SetFloat("xSensitivity", xSensitivity);
		PlayerPrefs.SetFloat("ySensitivity", ySensitivity);
		SaveBool(dynamicHotbar, "dynamicHotbar");
		SaveBool(alwaysShowKeyboardHotbar, "alwaysShowKeyboardHotbar");
		SaveBool(alwaysShowGamepadHotbar, "alwaysShowGamepadHotbar");
		SaveBool(fastLoadMode, "fastLoadMode");
		PlayerPrefs.SetInt("islandSpawnDistance", islandSpawnDistance);
		PlayerPrefs.SetInt("minIslandGenSpeed", minIslandGenSpeed);
		PlayerPrefs.SetInt("targetIslandGenFPS", targetIslandGenFPS);
		PlayerPrefs.Save();

		if (onOptionsUpdated != null) {
			onOptionsUpdated();
		}
	}

	/// <summary>
	/// Saves one float option under the given key, e.g. saveOption(0.5f, "masterVolume").
	/// </summary>
	public void saveOption(float value, string key) {
		PlayerPrefs.SetFloat(key, value);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Tells the listeners of onSoundOptionsUpdated to apply the current volumes.
	/// </summary>
	public void ApplySoundOptions() {
		if (onSoundOptionsUpdated != null) {
			onSoundOptionsUpdated();
		}
	}

	/// <summary>
	/// A missing key keeps the field's default.
	/// </summary>
	private void LoadGlobalOptions() {
		oldOceanGraphics = LoadBool("oldOceanGraphics", oldOceanGraphics);
		forwardRendering = LoadBool("forwardRendering", forwardRendering);
		sunshafts = LoadBool("sunshafts", sunshafts);
		bloom = LoadBool("bloom", bloom);
		hdr = LoadBool("hdr", hdr);
		foliageDensity = PlayerPrefs.GetFloat("foliageDensity", foliageDensity);
		foliageDistance = PlayerPrefs.GetFloat("foliageDistance", foliageDistance);
		oldGrass = LoadBool("oldGrass", oldGrass);
		shadows = LoadBool("shadows", shadows);
		shadowResolution = PlayerPrefs.GetInt("shadowResolution", shadowResolution);
		shadowDistance = PlayerPrefs.GetInt("shadowDistance", shadowDistance);
		fieldOfView = PlayerPrefs.GetFloat("fieldOfView", fieldOfView);
		vSync = LoadBool("vSync", vSync);
		masterVolume = PlayerPrefs.GetFloat("masterVolume", masterVolume);
		musicVolume = PlayerPrefs.GetFloat("musicVolume", musicVolume);
		invertYAxis = LoadBool("invertYAxis", invertYAxis);
		controllerEnabled = LoadBool("controllerEnabled", controllerEnabled);
		xSensitivity = PlayerPrefs.GetFloat("xSensitivity", xSensitivity);
		ySensitivity = PlayerPrefs.GetFloat("ySensitivity", ySensitivity);
		dynamicHotbar = LoadBool("dynamicHotbar", dynamicHotbar);
		alwaysShowKeyboardHotbar = LoadBool("alwaysShowKeyboardHotbar", alwaysShowKeyboardHotbar);
		alwaysShowGamepadHotbar = LoadBool("alwaysShowGamepadHotbar", alwaysShowGamepadHotbar);
		fastLoadMode = LoadBool("fastLoadMode", fastLoadMode);
		islandSpawnDistance = PlayerPrefs.GetInt("islandSpawnDistance", islandSpawnDistance);
		minIslandGenSpeed = PlayerPrefs.GetInt("minIslandGenSpeed", minIslandGenSpeed);
		targetIslandGenFPS = PlayerPrefs.GetInt("targetIslandGenFPS", targetIslandGenFPS);
	}

	private static void SaveBool(bool value, string key) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	private static bool LoadBool(string key, bool defaultValue) {
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
	}
}
