/*
 * Keeps game-wide values in three dictionaries split by type (int, float, object) and writes them
 * out through SaveSerializer. Every setter only marks the state dirty. The next Update then saves
 * once through SaveMaster when saveWhenDirty is on, so many sets in one frame cost a single save.
 * Awake publishes the static instance, registers with SaveMaster and loads straight away. The
 * IEnumerable overloads join their key parts with no separator, so {"a","bc"} and {"ab","c"}
 * address the same entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class GlobalState : MonoBehaviour, ISavable {

	//------------------//
	//Static references//
	//------------------//
	public static GlobalState instance;

	//------------//
	//Data storage//
	//------------//
	
	Dictionary<string, int> intData = new Dictionary<string, int>();
	Dictionary<string, float> floatData = new Dictionary<string, float>();
	Dictionary<string, object> objectData = new Dictionary<string, object>();

	//----------//
	//Behaviours//
	//----------//
	
	public bool saveWhenDirty = true;

	/// <summary>
	/// Set by OnStateChanged and cleared in Update just before saving, so at most one save happens
	/// per frame.
	/// </summary>
	bool isDirty = false;

	//---------------//
	//Public Accessor//
	//---------------//

	//Int getters

	public int GetInt (string key) {
		// A missing key reads as 0 instead of throwing, so a stored 0 and an absent key look alike
		// here; ContainsInt tells them apart.
		if (intData.ContainsKey(key) && intData.ContainsKey(key)) {
			return intData[key];
		}
		return 0;
	}
	
	public int GetInt (IEnumerable<string> keys) {
		return GetInt(ConcatKeys(keys));
	}
	
	//Float getters

	public float GetFloat (string key) {
		if (floatData.ContainsKey(key) && floatData.ContainsKey(key)) {
			return floatData[key];
		}
		return 0;
	}
	
	public float GetFLoat (IEnumerable<string> keys) {
		return GetFloat(ConcatKeys(keys));
	}

	//Object getters

	public object GetObject (string key) {
		if (objectData.ContainsKey(key) && objectData.ContainsKey(key)) {
			return objectData[key];
		}
		return null;
	}
	
	public object GetObject (IEnumerable<string> keys) {
		return GetObject(ConcatKeys(keys));
	}

	//Int setters

	public void SetInt (string key, int val) {
		// The indexer adds a new key or overwrites an existing one.
		intData[key] = val;
		OnStateChanged();
	}
	
	public void SetInt (IEnumerable<string> keys, int val) {
		SetInt(ConcatKeys(keys), val);
	}

	public void DeleteInt (string key) {
		// Removing a key that is not present does nothing; this path does not set isDirty, so the
		// removal is written only by a later save.
		intData.Remove(key);
	}

	public void ModifyInt (IEnumerable<string> keys, int val){
		// Read-add-write where an absent key starts at 0: absent plus 5 stores 5, then adding -2
		// stores 3.
		SetInt(keys, GetInt(keys) + val);
	}

	//Check Int
	public bool ContainsInt (string key) {
		return intData.ContainsKey(key);
	}

	public bool ContainsInt (IEnumerable<string> keys) {
		return ContainsInt(ConcatKeys(keys));
	}

	//Check Float
	
	public bool ContainsFloat (string key) {
		return floatData.ContainsKey(key);
	}

	public bool ContainsFloat (IEnumerable<string> keys) {
		return ContainsFloat(ConcatKeys(keys));
	}

	//Float Setters

	public void SetFloat (string key, float val) {
		floatData[key] = val;
		OnStateChanged();
	}
	
	public void SetFloat (IEnumerable<string> keys, float val) {
		SetFloat(ConcatKeys(keys), val);
	}

	//Object setters

	public bool containsObject (string key) {
		return objectData.ContainsKey(key);
	}

	public bool containsObject (IEnumerable<string> keys) {
		return containsObject(ConcatKeys(keys));
	}
	
	public void SetObject (string key, System.Object val) {
		objectData[key] = val;
		OnStateChanged();
	}
	
	public void SetObject (IEnumerable<string> keys, System.Object val) {
		SetObject(ConcatKeys(keys), val);
	}

	//----------------------//
	//Saving and loading impl//
	//----------------------//

	public void OnSave (string prefix) {
		// Each dictionary goes under its own fixed key name.
		if (intData != null) {						SaveSerializer.Save<Dictionary<string, int>>	(intData, "GlobalStateInts");		}
		if (floatData != null) {					SaveSerializer.Save<Dictionary<string, float>>	(floatData, "GlobalStateFloats");	}
		if (objectData != null) {					SaveSerializer.Save<Dictionary<string, object>>	(objectData, "GlobalStateObjects");	}
	}

	public void OnLoad (string prefix) {
		// A null result leaves the in-memory dictionary as it was. Otherwise the loaded dictionary
		// replaces it whole, so keys set before loading that are not in the save are dropped.
		Dictionary<string, int> newInts = SaveSerializer.Load<Dictionary<string, int>> ("GlobalStateInts");
		if (newInts != null) {
			intData = newInts;
		}

		Dictionary<string, float> newFloats = SaveSerializer.Load<Dictionary<string, float>> ("GlobalStateFloats");
		if (newFloats != null) {
			floatData = newFloats;
		}
		
		var newObjects = SaveSerializer.Load<Dictionary<string, object>> ("GlobalStateObjects");
		if (newObjects != null) {
			objectData = newObjects;
		}
	}

	public void OnDeleteSave (string prefix) {
		//Don't ever delete GlobalState
	}

	//---------------------------//
	//MonoBehaviours and updating//
	//---------------------------//

	void Awake () {
		// Other scripts that read instance in their own Awake can see null, depending on script
		// execution order.
		instance = this;
		
		//Load from save
		SaveMaster.RegisterSavable(this);
		// Loading right after registering makes saved values readable before any Start runs.
		SaveMaster.Load(this);
	}

	public void Update () {
		if (saveWhenDirty && isDirty) {
			isDirty = false;
			SaveMaster.Save(this);
		}
	}

	//----------------//
	//Helper functions//
	//----------------//

    string ConcatKeys(IEnumerable<string> keys) {
		// An empty key sequence yields the empty-string key.
		string ret = string.Empty;
		foreach (var key in keys) {
			ret += key;
		}
		return ret;
	}

	void OnStateChanged () {
		isDirty = true;
	}
}
