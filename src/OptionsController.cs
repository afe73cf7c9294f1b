/*
 * Holds a pending copy of every option for the options menu. UI widgets read and write it through
 * properties that convert slider scales to the stored scales. ApplyOptions copies the pending
 * values into GameOptionsMaster and saves them. ResetOptions copies the stored values back,
 * dropping unapplied edits. ApplySoundOptions pushes and saves only the two volumes, and waits
 * until sliderInitialized has been set.
 */
using UnityEngine;

/// <summary>
/// Gets and sets Options for the Options Menus.
/// </summary>
public class OptionsController : MonoBehaviour {
	/// <summary>
	/// Starts false. ApplySoundOptions does nothing until another component sets this to true.
	/// </summary>
	private bool _sliderInitialized;
	public bool sliderInitialized {
		get {
			return _sliderInitialized;
		} set {
			_sliderInitialized = value;
		}
	}
	
	/// <summary>
	/// Whether to use the version 1.3 Ocean graphics or not
	/// </summary> 
	private bool _oldOceanGraphics;
	public bool oldOceanGraphics {
		get {
			return _oldOceanGraphics;
		} set {
			_oldOceanGraphics = value;
		}
	}
	
	private bool _forwardRendering;
	public bool forwardRendering {
		get {
			return _forwardRendering;
		} set {
			_forwardRendering = value;
		}
	}
	
	private bool _sunshafts = true;
	public bool sunshafts {
		get {
			return _sunshafts;
		} set {
			_sunshafts = value;
		}
	}
	
	private bool _bloom = true;
	public bool bloom {
		get {
			return _bloom;
		} set {
			_bloom = value;
		}
	}
	
	private bool _hdr = true;
	public bool hdr {
		get {
			return _hdr;
		} set {
			_hdr = value;
		}
	}
	
	/// <summary>
	/// The stored value is the slider value times 0.09. Setting 1 stores 0.09, and reading it back
	/// returns 1.
	/// </summary>
	private float _foliageDensity = 1.0f;
	public float foliageDensity {
		get {
			float scaledDensity = _foliageDensity / 0.09f;
			return scaledDensity;
		} set {
			_foliageDensity = value * 0.09f;
		}
	}
	
	private float _foliageDistance = 250;
	public float foliageDistance {
		get {
			return _foliageDistance;
		} set {
			_foliageDistance = value;
		}
	}
	
	private bool _oldGrass;
	public bool oldGrass {
		get {
			return _oldGrass;
		} set {
			_oldGrass = value;
		}
	}
	
	private bool _shadows = true;
	public bool shadows {
		get {
			return _shadows;
		} set {
			_shadows = value;
		}
	}
	
	/// <summary>
	/// The backing field is an int, so slider values are truncated: 2.7 becomes 2.
	/// </summary>
	private int _shadowResolution = 2;
	public float shadowResolution {
		get {
			return _shadowResolution;
		} set {
			_shadowResolution = (int)value;
		}
	}
	
	private int _shadowDistance = 2;
	public float shadowDistance {
		get {
			return _shadowDistance;
		} set {
			_shadowDistance = (int)value;
		}
	}
	
	/// <summary>
	/// The slider uses 0–100 and the field uses 0–1. Setting 75 stores 0.75, and reading it back
	/// returns 75.
	/// </summary>
	private float _masterVolume = 1.0f;
	public float masterVolume {
		get {
			return _masterVolume * 100;
		} set {
			_masterVolume = value / 100f;
		}
	}
	
	private float _musicVolume = 1.0f;
	public float musicVolume {
		get {
			return _musicVolume * 100;
		} set {
			_musicVolume = value / 100f;
		}
	}
	
	private bool _invertYAxis;
	public bool invertYAxis {
		get {
			return _invertYAxis;
		} set {
			_invertYAxis = value;
		}
	}
	
	private float _fieldOfView = 60;
	public float fieldOfView {
		get {
			return _fieldOfView;
		} set {
			// The camera's field of view changes as soon as the value is set, so the player sees
			// it before applying. This only happens when a main camera exists.
			_fieldOfView = value;
			if(Camera.main)
				Camera.main.fieldOfView = value;
		}
	}
	
	private bool _controllerEnabled = true;
	public bool controllerEnabled {
		get {
			return _controllerEnabled;
		} set {
			_controllerEnabled = value;
		}
	}
	
	private bool _dynamicHotbar = true;
	public bool dynamicHotbar {
		get {
			return _dynamicHotbar;
		} set {
			_dynamicHotbar = value;
		}
	}
	
	private bool _vSync = true;
	public bool vSync {
		get {
			return _vSync;
		} set {
			_vSync = value;
		}
	}
	
	private bool _fastLoadMode;
	public bool fastLoadMode {
		get {
			return _fastLoadMode;
		} set {
			_fastLoadMode = value;
		}
	}
	
	private int _islandSpawnDistance = 2;
	public float islandSpawnDistance {
		get {
			return _islandSpawnDistance;
		} set {
			_islandSpawnDistance = (int)value;
		}
	}
	
	private int _minIslandGenSpeed = 5;
	public float minIslandGenSpeed {
		get {
			return _minIslandGenSpeed;
		} set {
			_minIslandGenSpeed = (int)value;
		}
	}
	
	/// <summary>
	/// Backs the _targetIslandGenFPS field; the int field truncates any fractional value.
	/// </summary>
	private int _targetIslandGenFPS = 45;
	public float targetIslandSpawnFPS {
		get {
			return _targetIslandGenFPS;
		} set {
			_targetIslandGenFPS = (int)value;
		}
	}
	
	private bool _alwaysShowKeyboardHotbar;
	public bool alwaysShowKeyboardHotbar {
		get {
			return _alwaysShowKeyboardHotbar;
		} set {
			_alwaysShowKeyboardHotbar = value;
		}
	}
	
	private bool _alwaysShowGamepadHotbar;
	public bool alwaysShowGamepadHotbar {
		get {
			return _alwaysShowGamepadHotbar;
		} set {
			_alwaysShowGamepadHotbar = value;
		}
	}
	
	/// <summary>
	/// Linear map between a 1–100 slider and a stored 0.1–5.0 sensitivity. Setting 100 stores 5.0,
	/// setting 1 stores 0.1, and the getter reverses the map.
	/// </summary>
	public float xSensitivity {
		get {
			return (_xSensitivity-0.1f)*99f/4.9f + 1f;
		} set {
			_xSensitivity = (value-1f)*4.9f/99f + 0.1f;
		}
	}
	public float ySensitivity {
		get {
			return (_ySensitivity-0.1f)*99f/4.9f + 1f;
		} set {
			_ySensitivity = (value-1f)*4.9f/99f + 0.1f;
		}
	}

	/// <summary>
	/// Defaults are in the stored 0.1–5.0 scale, not the slider scale.
	/// </summary>
	private float _xSensitivity = 3;
	private float _ySensitivity = 3;
	
	/// <summary>
	/// Apply the current option values.
	/// </summary>
	public void ApplyOptions()
	{
		//set the options from this script
		GameOptionsMaster.instance.oldOceanGraphics = _oldOceanGraphics;
		// Only backing fields are written, so GameOptionsMaster receives stored-scale values.
		// Master and music volume are left out here; they are written only by ApplySoundOptions.
		GameOptionsMaster.instance.forwardRendering = _forwardRendering;
		GameOptionsMaster.instance.sunshafts = _sunshafts;
		GameOptionsMaster.instance.bloom = _bloom;
		GameOptionsMaster.instance.hdr = _hdr;
		GameOptionsMaster.instance.foliageDensity = _foliageDensity;
		GameOptionsMaster.instance.foliageDistance = _foliageDistance;
		GameOptionsMaster.instance.oldGrass = _oldGrass;
		GameOptionsMaster.instance.shadows = _shadows;
		GameOptionsMaster.instance.shadowResolution = _shadowResolution;
		GameOptionsMaster.instance.shadowDistance = _shadowDistance;
		GameOptionsMaster.instance.invertYAxis = _invertYAxis;
		GameOptionsMaster.instance.fieldOfView = _fieldOfView;
		GameOptionsMaster.instance.controllerEnabled = _controllerEnabled;
		GameOptionsMaster.instance.fastLoadMode = _fastLoadMode;
		GameOptionsMaster.instance.islandSpawnDistance = _islandSpawnDistance;
		GameOptionsMaster.instance.minIslandGenSpeed = _minIslandGenSpeed;
		GameOptionsMaster.instance.targetIslandGenFPS = _targetIslandGenFPS;
		GameOptionsMaster.instance.alwaysShowKeyboardHotbar = _alwaysShowKeyboardHotbar;
		GameOptionsMaster.instance.alwaysShowGamepadHotbar = _alwaysShowGamepadHotbar;
		GameOptionsMaster.instance.dynamicHotbar = _dynamicHotbar;
		GameOptionsMaster.instance.vSync = _vSync;
		GameOptionsMaster.instance.xSensitivity = _xSensitivity;
		GameOptionsMaster.instance.ySensitivity = _ySensitivity;
		
		// Saves once, after every field has been assigned.
		GameOptionsMaster.instance.saveGlobalOptions();
	}
	
	/// <summary>
	/// Sets all of the internal variables to the current option values.
	/// Used for when we quit out of the options window after making changes.
	/// </summary>
	public void ResetOptions()
	{		
		//reset
		_oldOceanGraphics = GameOptionsMaster.instance.oldOceanGraphics;
		_forwardRendering = GameOptionsMaster.instance.forwardRendering;
		_sunshafts = GameOptionsMaster.instance.sunshafts;
		_bloom = GameOptionsMaster.instance.bloom;
		_hdr = GameOptionsMaster.instance.hdr;
		_foliageDensity = GameOptionsMaster.instance.foliageDensity;
		_foliageDistance = GameOptionsMaster.instance.foliageDistance;
		_oldGrass = GameOptionsMaster.instance.oldGrass;
		_shadows = GameOptionsMaster.instance.shadows;
		_shadowResolution = GameOptionsMaster.instance.shadowResolution;
		_shadowDistance = GameOptionsMaster.instance.shadowDistance;
		// Volumes are copied in their stored 0–1 form, matching the backing fields.
		_masterVolume = GameOptionsMaster.instance.masterVolume;
		_musicVolume = GameOptionsMaster.instance.musicVolume;
		_invertYAxis = GameOptionsMaster.instance.invertYAxis;
		// Sets the property rather than the field, so the camera's field of view also goes back to
		// the stored value.
		fieldOfView = GameOptionsMaster.instance.fieldOfView;
		_controllerEnabled = GameOptionsMaster.instance.controllerEnabled;
		_fastLoadMode = GameOptionsMaster.instance.fastLoadMode;
		_islandSpawnDistance = GameOptionsMaster.instance.islandSpawnDistance;
		_minIslandGenSpeed = GameOptionsMaster.instance.minIslandGenSpeed;
		_targetIslandGenFPS = GameOptionsMaster.instance.targetIslandGenFPS;
		_alwaysShowKeyboardHotbar = GameOptionsMaster.instance.alwaysShowKeyboardHotbar;
		_alwaysShowGamepadHotbar = GameOptionsMaster.instance.alwaysShowGamepadHotbar;
		_dynamicHotbar = GameOptionsMaster.instance.dynamicHotbar;
		_vSync = GameOptionsMaster.instance.vSync;
		_xSensitivity = GameOptionsMaster.instance.xSensitivity;
		_ySensitivity = GameOptionsMaster.instance.ySensitivity;
	}
	
	/// <summary>
	/// Apply only the sound options. Used to test volume levels, as opposed to ApplyOptions, which saves.
	/// </summary>
	public void ApplySoundOptions()
	{
		//make sure sliders have initialized, otherwise this could cause a bug.
		if(!sliderInitialized)
			return;

		// Skips the update when no GameOptionsMaster instance exists, so a volume change has
		// nowhere to go.
		if(GameOptionsMaster.instance == null)
			return;

		//assign values to GameOptionsMaster
		GameOptionsMaster.instance.masterVolume = _masterVolume;
		GameOptionsMaster.instance.musicVolume = _musicVolume;
		// Each volume is saved under its own key, so saving here does not depend on ApplyOptions.
		GameOptionsMaster.instance.saveOption(_masterVolume,"masterVolume");
		GameOptionsMaster.instance.saveOption(_musicVolume,"musicVolume");
		GameOptionsMaster.instance.ApplySoundOptions();
	}
	
	/// <summary>
	/// Initialize local options with GameOptionsMaster.
	/// </summary>
	void Start () {
		// Loads the stored values first, so the properties begin equal to the live options.
		ResetOptions();
	}
}
