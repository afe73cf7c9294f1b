// This class is a static datacontainer. It can hold simple values like flags or ints.
// Objects that want to access these values have to handle their own loading and saving.

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A singleton store of string flags, ints, int lists and objects. Every mutating call persists
/// immediately through SaveMaster.Save(this), using SaveSerializer under the current prefix.
/// </summary>
public class SaveFlags : MonoBehaviour, ISavable
{
	//The flags.
	List<string> flags = new List<string>();

	//Different kinds of data.
	Dictionary<string, int> savedInts = new Dictionary<string, int>();
	Dictionary<string, List<int>> savedIntLists = new Dictionary<string, List<int>>();
	Dictionary<string, object> savedObjects = new Dictionary<string, object>();

	private static SaveFlags _instance;

	public static SaveFlags instance
	{
		get
		{
			// Lazily creates a GameObject when none exists. Its Awake sets _instance and registers
			// it, but registration only takes effect if SaveMaster.instance is already set.
			if (_instance == null)
			{
				GameObject newInstance = new GameObject("SaveFlags");
				_instance = newInstance.AddComponent<SaveFlags>();
			}
			return _instance;
		}
	}

	public void AddFlag(string key)
	{
		// Duplicate keys are ignored and trigger no save.
		if (!flags.Contains(key))
		{
			flags.Add(key);
			SaveMaster.Save(this);
		}
	}

	public void RemoveFlag(string key)
	{
		flags.Remove(key);
		// Saves even when the key was absent.
		SaveMaster.Save(this);
	}

	public bool HasFlag(string key)
	{
		return flags.Contains(key);
	}

	public void SaveInt(string key, int val)
	{
		// The indexer overwrites an existing value rather than throwing.
		savedInts[key]=val;
		SaveMaster.Save(this);
	}

	//Transfers the saved int to an out param and returns true if a value had been stored.
	public bool GetInt(string key, out int intVal)
	{
		if (savedInts.ContainsKey(key))
		{
			intVal=savedInts[key];
			return true;
		}
		else
		{
			intVal=0;
			return false;
		}
	}

	public void RemoveInt(string key)
	{
		savedInts.Remove(key);
	}

	public void IncreaseInt(string key, int amount)
	{
		// Get the current value of the savedInt, which is souted in an out param.
		// If it is not stored then 0 will be given.
		int currentValue;
		// A missing key yields 0, so IncreaseInt("kills", 3) on an unset key stores 3, and on a
		// stored 4 it stores 7.
		GetInt(key, out currentValue);

		// Save the sum of the savedInt and amount.
		SaveInt(key, currentValue+amount);
	}

	public void SaveIntToList(string key, int val)
	{
		// Creates the list on first use. Values are kept unique, and a repeated value causes no
		// save.
		if (!savedIntLists.ContainsKey(key))
		{
			savedIntLists[key]=new List<int>();
		}
		if (!savedIntLists[key].Contains(val))
		{
			savedIntLists[key].Add(val);
			SaveMaster.Save(this);
		}
	}

	public bool ListContainsInt(string key, int val)
	{
		if (savedIntLists.ContainsKey(key) && savedIntLists[key].Contains(val))
		{
			return true;
		}
		return false;
	}

	//You need to add your own casting methods for the data after you load it.
	public void SaveObject(string uuid, object obj)
	{
		// Whatever is stored must be serializable by BinaryFormatter, since OnSave serializes this
		// whole dictionary.
		savedObjects[uuid]=obj;
		SaveMaster.Save(this);
	}

	//After you call this, you need to cast the result to the class of the data.
	public object LoadObject(string uuid)
	{
		// Returns null both for unknown ids and for a stored null.
		if (savedObjects.ContainsKey(uuid))
		{
			return savedObjects[uuid];
		}

		return null;
	}

	public void OnSave(string prefix)
	{
		//Afaik you need to allocate a new memory space and serialize a copy of your object,
		//even if you intend to overwrite it in PlayerPrefs. So we can't save a gigantic dictionary all at once,
		//because it will crash. If the save file is getting too big it deserves a new save system.

		if (flags != null)
		{
			// Each collection is written to its own key, so each can be loaded independently.
			SaveSerializer.Save(flags, prefix + "SaveFlags");
		}
		else
		{
			Debug.LogWarning("Saveflags's list was null when trying to save.", this);
		}

		if (savedInts != null)
		{
			SaveSerializer.Save(savedInts, prefix + "SaveFlagsInts");
		}
		else
		{
			Debug.LogWarning("Saveflags's int dictionary was null when trying to save.", this);
		}

		if (savedIntLists != null)
		{
			SaveSerializer.Save(savedIntLists, prefix + "SaveFlagsIntLists");
		}
		
		if (savedObjects != null)
		{
			SaveSerializer.Save(savedObjects, prefix + "SavedObjects");
		}
	}	

	public void OnLoad(string prefix)
	{
		//Deserialize the data and copy it to our variable.
		flags = SaveSerializer.Load<List<string>>(prefix + "SaveFlags");
		// A missing or undeserializable key yields null, which is replaced with an empty
		// collection so later calls never see null.
		if (flags == null)
		{
			flags=new List<string>();
		}

		savedInts=SaveSerializer.Load<Dictionary<string,int>>(prefix + "SaveFlagsInts");
		if (savedInts==null)
		{
			savedInts = new Dictionary<string, int>();
		}

		savedIntLists=SaveSerializer.Load<Dictionary<string,List<int>>>(prefix + "SaveFlagsIntLists");
		if (savedIntLists==null)
		{
			savedIntLists = new Dictionary<string, List<int>>();
		}
		
		savedObjects=SaveSerializer.Load<Dictionary<string,object>>(prefix + "SavedObjects");
		if (savedObjects==null)
		{
			savedObjects = new Dictionary<string, object>();
		}
	}

	public void OnDeleteSave(string prefix)
	{
		// Removes the same four keys OnSave writes, leaving the in-memory contents untouched.
		PlayerPrefs.DeleteKey(prefix + "SaveFlags");
		PlayerPrefs.DeleteKey(prefix + "SaveFlagsInts");
		PlayerPrefs.DeleteKey(prefix + "SaveFlagsIntLists");
		PlayerPrefs.DeleteKey(prefix + "SavedObjects");
	}

	void Awake()
	{
		// Awake overrides any previous _instance, so the most recently awakened SaveFlags becomes
		// the singleton.
		_instance=this;
		SaveMaster.RegisterSavable(this);
	}


}
