/*
 * Coordinates saving and loading for every registered ISavable, keeping each slot's data in
 * PlayerPrefs under a prefix built from the current save id. Savables register from their Awake,
 * while priority savables come from inspector GameObjects and load first but save last. A full
 * Save writes everything twice, under the id and under id + ".M", and marks that a manual save
 * exists; loading picks ".M" only when loadManual is set. InitialLoad despawns and respawns
 * islands around Load, holding the game behind a loading screen until they finish spawning.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SaveMaster : Conditional {

	public static SaveMaster instance = null;

	public bool savingEnabled = true;

	public AudioClip saveSound;

	public bool loadOnStart=true;

	public PrefabRefTable itemReferenceTable;

	private bool _isLoading;

	// Set in inspector. This is a hack to make sure spawning only results after a fresh load from the menu.
	public GUIObject loadingScreen;
	public CanvasGroup loadingScreenCanvasGroup;
	public GameObject newGameFirstLoadActions;
	public LoadingScreenUI loadingScreenUI;



	//Allows a priority for which things are loaded first.
	private ISavable[] _prioritySavables;
	public List<GameObject> prioritySavables=new List<GameObject>();
	public List<ISavable> savables=new List<ISavable>();

	public event Action loadCompleteEvent;
	public event Action loadEvent;
	public event Action preSaveEvent;
	public event Action onSaveDeletedEvent;

	private bool _isSaving=false;

	/// <summary>
	/// This is static, so the choice survives a new SaveMaster instance. Load(string) resets it to
	/// false after using it.
	/// </summary>
	private static bool _loadManual=false;
	//When loading, this will cause the class to load the manual save instead of the auto save.
	public bool loadManual
	{
		get
		{
			return _loadManual;
		}
		set
		{
			_loadManual=value;
		}
	}

	


	public static int currentSaveID
	{
		get
		{
			// Stored globally rather than per slot, and defaults to 0 when never set.
			if (PlayerPrefs.HasKey("CurrentSaveID"))
			{
				return PlayerPrefs.GetInt("CurrentSaveID");
			}
			else
			{
				return 0;
			}
		}
		set
		{
			PlayerPrefs.SetInt("CurrentSaveID", value);
			// Flushed immediately so the chosen slot persists even if the game exits before
			// another save.
			PlayerPrefs.Save();
		}
	}

	public static string currentSavePrefix
	{
		get
		{
			return currentSaveID.ToString ();
		}
	}

	public static void InitialLoad()
	{
		instance._isLoading=true;
		if (instance.loadEvent != null) {instance.loadEvent ();}
		InputMaster.MuteAll();

		// Normally the island spawner handles removing previously spawned islands, but they have to get removed here first so their Save methods won't
		// be called with no data to save.
		if (IslandPlacement.instance != null)
		{
			IslandPlacement.instance.DespawnAll();
		}

		Load(currentSaveID.ToString ());

		if (IslandPlacement.instance != null)
		{
			IslandPlacement.instance.ForceSpawn();
		}


		// All this stuff is here rather than in the allIslandSpawnedEvent callback because it'll break a lot of stuff depending on
		// this instance (Menu listens for loadCompleteEvent and GameJolt discovery listens for loadCompleteEvent)
		if (IslandPlacement.instance != null && IslandPlacement.instance.areIslandsCurrentlySpawning)
		{
			GUIMaster.HideGUI();
			CharacterMotor playerMotor = Player.instance.transform.GetComponent<CharacterMotor> ();
			playerMotor.enabled = false;
			instance.SetLoadingScreenState (true);

			PerformanceMaster .instance .quickLoadMode = true;

			// OnInitialLoadComplete finishes the load once the islands report spawned. Until then
			// input stays muted, the player motor is disabled and time is nearly stopped.
			IslandPlacement.instance.allIslandsSpawnedEvent += instance.OnInitialLoadComplete;
			
			Time.timeScale = float.Epsilon;
		}
		else
		{
			// No islands are pending, so input, the loading flag and loadCompleteEvent are
			// resolved immediately.
			InputMaster.UnmuteAll();
			instance._isLoading=false;
			if (instance.loadCompleteEvent!=null) {instance.loadCompleteEvent ();}
		}
	}

	public void OnInitialLoadComplete()
	{
		GUIMaster.ShowGUI();
		
		// Unsubscribes so a later spawn cycle doesn't rerun this completion.
		IslandPlacement.instance.allIslandsSpawnedEvent -= OnInitialLoadComplete;

		PerformanceMaster.instance.quickLoadMode = false;

		SetLoadingScreenState (false);

		// Re-enable mouselook and player movement.
		InputMaster.UnmuteAll();

		CharacterMotor playerMotor = Player.instance.transform.GetComponent<CharacterMotor> ();
		playerMotor.enabled = true;

		Time.timeScale = 1.0f;
		
		_isLoading=false;
		if (loadCompleteEvent!=null) {loadCompleteEvent ();}
	}

	public static void RegisterSavable(ISavable savable)
	{
		// Savables that register before Awake sets instance are dropped without error.
		if (!instance)
			return;

		if (instance.savables == null)
		{
			print ("no savables");
		}
		instance.savables.Add (savable);
	}

	public static void Save()
	{
		print ("saving");
		// Aborts when CheckConditions fails; this class's contribution to that check is
		// savingEnabled.
		if (!instance.CheckConditions ()) {return;}
		instance.NotifyPreSaveObservers();
		
		string saveKey = currentSaveID.ToString ();
		instance.Save (saveKey);
		// Both the plain and the manual prefix are written in the same pass.
		instance.Save (saveKey + ".M");

		PlayerPrefs.SetInt (saveKey+"HasManualSave", 1); //This is retrieved in Load by whatever savable is being loaded to determine which save file it should read from.
		
		PlayerPrefs.Save();

		// Play save sound, if one exists.
		if (instance.GetComponent<AudioSource>() && instance.saveSound)
		{
			instance.GetComponent<AudioSource>().PlayOneShot(instance.saveSound);
		}

		GUIMaster.ShowInfoText ("Game Saved");
	}

	public static void Save(ISavable savable)
	{
		// Ignored while the full save loop runs, so a savable calling Save(this) from its OnSave
		// isn't written again.
		if (instance._isSaving) { return; }

		if (instance.savingEnabled && savable != null)
		{
			// Writes only under the plain id, never the ".M" copy, which is updated on the next
			// full save.
			savable.OnSave (currentSaveID.ToString());
		}
	}

	public static void DeleteThisSave(string prefix)
	{
		// Priority savables delete first, mirroring load order.
		if (instance._prioritySavables !=null)
		{
			foreach (ISavable savable in instance._prioritySavables)
			{
				savable.OnDeleteSave(prefix);
			}
		}


		// Delete the data for all ISavable objects on the master list.
		foreach (var savable in instance.savables)
		{
			savable.OnDeleteSave(prefix);
		}

	}

	// Put this in Player's OnEnable.
	public static void Load(ISavable savable)
	{
		string prefix = currentSavePrefix;
		int hasManualSave = PlayerPrefs.GetInt (prefix+"HasManualSave");

		// Unlike Load(string), this does not reset _loadManual. Load(string) does clear it,
		// though, so savables loading after the initial load use the plain prefix.
		if (_loadManual && hasManualSave!=0)
		{
			prefix += ".M";
		}

		savable.OnLoad(prefix);
	}

	public static void Load(string saveKey)
	{
		string prefix = saveKey;

		//Spawning new islands
		//If the player is loading into an existing save file created before feature was implemented or this is a new save file,
		//and the auto save has not beent saved to already:
		string initializedKey = prefix + "Initialized";
		// AddSave stores 0 for a new slot, so only its first load clears both prefixes and runs
		// the first-load actions. A slot without the key is simply marked 1.
		if (PlayerPrefs.HasKey(initializedKey))
		{
			int val=PlayerPrefs.GetInt(initializedKey);
			if (val==0)
			{
				//Clear out the saved data that may or may not exist in the current islands.
				DeleteThisSave(prefix);
				DeleteThisSave(prefix+".M");

				//Mark that this save file has been upgraded to spawn new islands.
				PlayerPrefs.SetInt(initializedKey, 1);

				// This will only only happen on a new save, it marks that this is the first time the game has loaded with the savefile.
				// Used for quests, and cannot be attached to a trigger.
				if (instance.newGameFirstLoadActions !=null)
				{
					instance .newGameFirstLoadActions.RunActions();
				}
				
				

				PlayerPrefs.Save();
			}
		}
		else
		{
			PlayerPrefs.SetInt(initializedKey, 1);
			PlayerPrefs.Save();
		}

		int savedSeed = PlayerPrefs.GetInt(prefix+"Seed");
		// The slot's seed goes into RandomLibrary.xOrg before any savable loads; a missing seed
		// reads as 0.
		RandomLibrary.xOrg = savedSeed;
		int hasManualSave = PlayerPrefs.GetInt (prefix+"HasManualSave");

		// The _loadManual variable is set from the menu screen, which will determine whether the game needs to be loaded from the p
		// player's manual save slot. When the result of the load calls is back to Load(ISavable savable) above,
		// this will be inserted into the prefix if a manual save exists for the key.
		if (_loadManual && hasManualSave!=0)
		{
			prefix += ".M";
			_loadManual=false;
		}

		// Priority savables load before the registered list, while Save(string) writes them after
		// it.
		if (instance._prioritySavables!=null)
		{
			foreach (ISavable savable in instance._prioritySavables)
			{
				savable.OnLoad(prefix);
			}
		}

		foreach (ISavable savable in instance.savables)
		{
			savable.OnLoad(prefix);
		}
		

	}

	//Called from the menu scene to reset all playerprefs so it'll start from zero.
	public static void ClearSaves()
	{
		PlayerPrefs.DeleteAll ();
	}

	//Used by the menu.
	public static void DeleteSave(int saveID)
	{
		// Blanking the name frees the slot for FindEmptySaveSlot. Other keys remain until AddSave
		// reuses the slot, and its Initialized value of 0 then triggers deletion on load.
		PlayerPrefs.SetString(saveID.ToString()+"Name", string.Empty);
		PlayerPrefs.SetInt(saveID.ToString()+"SaveVersion", 0);
		if (instance.onSaveDeletedEvent !=null)
		{
			instance .onSaveDeletedEvent ();
		}
		PlayerPrefs.Save();
	}

	public static bool isLoading
	{
		get
		{
			return instance._isLoading;
		}
	}

	public bool isHardcore
	{
		get
		{
			int hardcoreAsInt = PlayerPrefs.GetInt (currentSaveID.ToString ()+"Hardcore"); //PlayerPrefs doesn't have a bool version
			// A missing key reads as 0, so slots without the flag are not hardcore.
			if (hardcoreAsInt==1) {return true;}
			else {return false;}
		}
	}

	public static string[] GetSaveNames(int count)
	{
		string[] saveNames = new string[count];

		//Get player prefs.
		for (int i=0;i<count;i++)
		{

			// Slot i's name is stored under i + "Name". Absent entries become empty strings, so
			// the array always has count elements.
			if (PlayerPrefs.HasKey(i+"Name"))
			{
				saveNames[i]=PlayerPrefs.GetString(i+"Name");
			}
			else
			{
				saveNames[i]=string.Empty;
			}
		}
		return saveNames;
	}

	public static string GetSaveName()
	{
		string saveName;
		int saveID=currentSaveID;
		if (PlayerPrefs.HasKey(saveID+"Name"))
		{
			saveName=PlayerPrefs.GetString(saveID+"Name");
		}
		else
		{
			saveName=string.Empty;
		}

		return saveName;
	}

	public static int AddSave(NewSaveParams newSaveParams)
	{
		int emptySaveSlot = -1;
		// Checks slots 0 to 5 inclusive. If none is free, nothing is written and -1 is returned.
		if (FindEmptySaveSlot (5, out emptySaveSlot)) // Hack to set the amount of savefiles in the item list.
		{
			string saveID = emptySaveSlot.ToString();
			PlayerPrefs.SetString (saveID+"SeedString", newSaveParams.seedString);
			PlayerPrefs.SetInt (saveID+"Seed", newSaveParams.seed);
			print ("Set seed to be "+newSaveParams.seed);
			PlayerPrefs.SetString (saveID+"Name", newSaveParams.name);
			PlayerPrefs.SetInt (saveID+"Hardcore", newSaveParams.hardcore?1:0);
			// 0 marks the slot as uninitialized, so the first Load wipes leftover data under both
			// prefixes.
			PlayerPrefs.SetInt (saveID+"Initialized", 0);
			PlayerPrefs.SetInt (saveID+"SaveVersion", newSaveParams.saveVersion);
			GlobalState.instance .SetInt (saveID+"IslandGenVersion", 2);
			PlayerPrefs.Save();
		}

		return emptySaveSlot;
	}

	//Out parameter is the empty save file slot.
	// Last slot is inclusive.
	public static bool FindEmptySaveSlot(int lastSlot, out int emptySlot)
	{
		for (int i=0; i<=lastSlot; i++)
		{
			// GetString returns an empty string for a missing key, so never-used slots count as
			// empty. With slots 0 and 1 named, slot 2 is returned.
			string saveName = PlayerPrefs.GetString(i+"Name");
			if (saveName==string.Empty)
			{
				emptySlot=i;
				return true;
			}
		}

		emptySlot=-1;
		return false;

	}

	public static bool IsValidSaveID(int saveID)
	{
		string nameKey = saveID+"Name";
		// A slot is valid only with a non-empty name, the same test FindEmptySaveSlot inverts.
		if (PlayerPrefs.HasKey(nameKey) && PlayerPrefs.GetString(nameKey) != string.Empty)
		{
			return true;
		}
		else {return false;}
	}

	// Grabs a string identifeir of the current save file.
	public string gameSeed
	{
		get
		{
			string seedKey = currentSaveID.ToString() + "SeedString";
			if (PlayerPrefs.HasKey(seedKey))
			{
				return PlayerPrefs.GetString(currentSaveID.ToString() + "SeedString");
			}
			else
			{
				return "default";
			}
		}
	}

	public static string saveFolderName
	{
		get
		{
			// For slot 2 named Forest this yields "SaveData/Slot2 - Forest/"; an unnamed slot
			// gives "SaveData/Slot2 - /".
			return ("SaveData/Slot" + currentSaveID + " - " + GetSaveName() + "/");
		}
	}

	protected override void Awake()
	{
		base.Awake();

		// Priority savables are resolved once here; GameObjects added to prioritySavables later
		// are not included.
		instance = this;
		BuildPrioritySavableArray();
	}

	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();

		if (loadOnStart)
		{
			InitialLoad();
		}

		// Quicksave input calls the same static full Save.
		InputMaster.Register(InputActionType.Quicksave, Save);
	}
	protected override void OnDestroy ()
	{
		// Disabling saving stops Save(ISavable) and fails this class's save condition during
		// teardown.
		savingEnabled = false;

		base.OnDestroy ();
	}

	private void OnApplicationQuit()
	{
		savingEnabled=false;
		PlayerPrefs.Save ();
	}

	private void Save(string saveKey)
	{
		instance._isSaving=true;

		//Save the normal savables.
		foreach (ISavable savable in instance.savables)
		{
			// Normal savables save first and priority savables last. Each OnSave is isolated, so
			// an exception is logged and the rest still save.
			try 
			{
				savable.OnSave(saveKey);
			} catch (Exception e)
			{
				Debug.LogError ("Error while saving savable. "+e.Message);
			}		
		}


		//Save the priority savables.
		if (instance._prioritySavables !=null)
		{
			foreach (ISavable savable in instance._prioritySavables)
			{
				try 
				{
					savable.OnSave(saveKey);
				} catch (Exception e)
				{
					Debug.LogError ("Error while saving priority savable. "+e.Message);
				}
			}
		}

		instance._isSaving=false;
	}

	private void NotifyPreSaveObservers()
	{
		try
		{
			// Exceptions from pre-save handlers are logged and swallowed so the save proceeds.
			if (instance.preSaveEvent != null) { instance.preSaveEvent (); }
		} catch (Exception e)
		{
			Debug.LogError ("Pre-save event error: "+e.Message);
		}
	}

	private void BuildPrioritySavableArray()
	{
		var prioritySavableInterfaces = new List<ISavable>();

		if (prioritySavables!=null)
		{
			foreach (GameObject go in prioritySavables)
			{
				// Collects whatever GetInterfaces<ISavable>() returns for each listed GameObject,
				// so one object can contribute several savables.
				prioritySavableInterfaces.AddRange(go.GetInterfaces<ISavable>());
			}

			_prioritySavables = prioritySavableInterfaces.ToArray ();
		}
	}

	protected override bool CheckInternalConditions (object o)
	{
		if (savingEnabled)
		{
			return true;
		}
		return false;
	}

	private void SetLoadingScreenState(bool newState)
	{
		if (newState)
		{
			loadingScreenUI.Show();
		}
		else
		{
			loadingScreenUI.Hide ();
		}

	}

}
