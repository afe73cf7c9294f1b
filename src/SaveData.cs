/*
 * Serializable container of typed dictionaries keyed by string. The try-style getters return false
 * and a default (0, empty string or zero vector) for a missing key. GetObjectData returns null
 * when the key is missing or the value is of another type. Clear empties every dictionary, and
 * EnsureExistance creates an instance through a ref argument.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class SaveData {
    //Data
	public Dictionary<string, int> intData         = new Dictionary<string, int>();
	public Dictionary<string, float> floatData     = new Dictionary<string, float>();
	public Dictionary<string, object> objectData   = new Dictionary<string, object>();
	public Dictionary<string, string> stringData   = new Dictionary<string, string>();
    public Dictionary<string, Vector3> vector3Data = new Dictionary<string, Vector3>();

    //---------------------//
    //Typesafe access data//
    //---------------------//
    public T GetObjectData<T> (string key) where T : class {
        // The as-cast gives null on a type mismatch, which looks the same as a missing key.
        if (objectData.ContainsKey(key))
            return objectData[key] as T;
        
        return null;
    }

    //Int
    public bool GetInt (string key, out int val) {  if (intData.ContainsKey(key)) {   val = intData[key]; return true; }         val = 0;                return false;}
    //Float
    public bool GetFloat (string key, out float val) { if (floatData.ContainsKey(key)) {   val = floatData[key]; return true; }      val = 0;                return false;}
    //String
    public bool GetString (string key, out string val) { if (stringData.ContainsKey(key)) {   val = stringData[key]; return true; }    val = string.Empty;     return false;}
    //Vector3
    public bool GetVector3 (string key, out Vector3 val) { if (vector3Data.ContainsKey(key)) { val = vector3Data[key]; return true; }  val = Vector3.zero;     return false;}

    //--------------//
    //Behavior/misc.//
    //--------------//

    //Clears data
    public void Clear () {
        intData.Clear();
        floatData.Clear();
        objectData.Clear();
        stringData.Clear();
        vector3Data.Clear();
    }
	
	//Creates a new save data if none exists
	public static void EnsureExistance (ref SaveData data) {
		// The ref parameter replaces the caller's null variable; existing data is left untouched.
		if (data == null)
			data = new SaveData();
	}
}
