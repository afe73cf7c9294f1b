// The WorldState is a master save class. Its intended to be used to record the state of the world.
// Simple values (ints and floats) and more complex, serializable ones (using object) can be saved.
// For objectss, cast to the required class after loading.
// It should be automatically saved when a dirty flag is set via calls to SetInt, SetFloat, or SetObject.

using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class WorldStateEntry
{
	public Dictionary <string, int> intData = new Dictionary<string, int>();
	public Dictionary <string, float> floatData = new Dictionary<string, float>();
	public Dictionary <string, object> objectData = new Dictionary<string, object>();
}

public class WorldState : MonoBehaviour, ISavable
{
	public readonly string DEFAULTKEY2 = "_default";

	Dictionary <string, int> intData = new Dictionary<string, int>();
	Dictionary <string, float> floatData = new Dictionary<string, float>();
	Dictionary <string, object> objectData = new Dictionary<string, object>();

	public bool saveWhenDirty=true;
	private bool isDirty;

	public static WorldState instance;

	public int GetInt(string key)
	{
		if (intData.ContainsKey(key) && intData.ContainsKey(key))
		{
			return intData[key];
		}
		return 0;
	}
	public int GetInt(IEnumerable<string> keys)
	{
		return GetInt(ConcatKeys(keys));
	}

	public float GetFloat(string key)
	{
		if (floatData.ContainsKey(key) && floatData.ContainsKey(key))
		{
			return floatData[key];
		}
		return 0;
	}
	public float GetFLoat(IEnumerable<string> keys)
	{
		return GetFloat(ConcatKeys(keys));
	}

	/// <summary>
	/// After you're done with this, you need to cast the return object to the type you were expecting.
	/// </summary>
	/// <returns>The object.</returns>
	/// <param name="key">Key.</param>
	public object GetObject(string key)
	{
		if (objectData.ContainsKey(key) && objectData.ContainsKey(key))
		{
			return objectData[key];
		}
		return null;
	}
	/// <summary>
	/// The same as the other one with string key, except it will concatenate a lits of stings to form the key.
	/// </summary>
	/// <returns>The object.</returns>
	/// <param name="keys">Keys.</param>
	public object GetObject(IEnumerable<string> keys)
	{
		return GetObject(ConcatKeys(keys));
	}


	/// <summary>
	/// Sets the int.
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="val">Value.</param>
	public void SetInt(string key, int val)
	{
		intData[key] = val;
		OnStateChanged();
	}
	public void SetInt(IEnumerable<string> keys, int val)
	{
		SetInt(ConcatKeys(keys), val);
	}
	public void ModifyInt(IEnumerable<string> keys, int val)
	{
		SetInt(keys, GetInt(keys) + val);
	}
	public bool ContainsInt(string key)
	{
		return intData.ContainsKey(key);
	}
	public bool ContainsInt(IEnumerable<string> keys)
	{
		return ContainsInt(ConcatKeys(keys));
	}

	public bool ContainsFloat(string key)
	{
		return floatData.ContainsKey(key);
	}
	public bool ContainsFloat(IEnumerable<string> keys)
	{
		return ContainsFloat(ConcatKeys(keys));
	}

	public void SetFloat(string key, float val)
	{
		floatData[key] = val;
		OnStateChanged();
	}
	public void SetFloat(IEnumerable<string> keys, float val)
	{
		SetFloat(ConcatKeys(keys), val);
	}
	public bool containsObject(string key)
	{
		return objectData.ContainsKey(key);
	}
	public bool containsObject(IEnumerable<string> keys)
	{
		return containsObject(ConcatKeys(keys));
	}
	public void SetObject(string key, object val)
	{
		objectData[key] = val;
		OnStateChanged();
	}
	public void SetObject(IEnumerable<string> keys, object val)
	{
		SetObject(ConcatKeys(keys), val);
	}

	public void OnSave(string prefix)
	{
		//Save ints
		if (intData != null)
		{
			SaveSerializer.Save(intData, prefix + "WorldStateInts");
		}

		//Save floats
		if (floatData != null)
		{
			SaveSerializer.Save(floatData, prefix + "WorldStateFloats");
		}

		//Save objects
		if (objectData != null)
		{
			SaveSerializer.Save(objectData, prefix + "WorldStateObjects");
		}
	}

	public void OnLoad(string prefix)
	{
		//Load ints.
		var newIntData = SaveSerializer.Load<Dictionary<string, int>>(prefix + "WorldStateInts");
		if (newIntData != null)
		{
			intData = newIntData;
		}

		//Load floats.
		var newFloatData = SaveSerializer.Load<Dictionary<string, float>>(prefix + "WorldStateFloats");
		if (newFloatData != null)
		{
			floatData = newFloatData;
		}

		//Load objects.
		var newObjectData = SaveSerializer.Load<Dictionary<string, object>>(prefix + "WorldStateObjects");
		if (newObjectData != null)
		{
			objectData = newObjectData;
		}
	}

	public void OnDeleteSave(string prefix)
	{
		PlayerPrefs.DeleteKey(prefix + "WorldStateInts");
		PlayerPrefs.DeleteKey(prefix + "WorldStateFloats");
		PlayerPrefs.DeleteKey(prefix + "WorldStateObjects");
	}

	void Awake()
	{
		instance = this;
		SaveMaster.RegisterSavable(this);
	}

	// Currently we will only save once per frame, no matter how many times the state of the world is changed.
	public void Update()
	{
		if (saveWhenDirty && isDirty)
		{
			isDirty=false;
			SaveMaster.Save(this);
		}
	}

	string ConcatKeys(IEnumerable<string> keys)
	{
		string finalKey = string.Empty;
		foreach (string key in keys)
		{
			finalKey += key;
		}

		return finalKey;
	}

	void OnStateChanged()
	{
		isDirty = true;
	}



}
