/*
 * Holds integer states by string key in a singleton set in Awake; SetState overwrites existing
 * keys and GetState returns 0 for unknown ones.
 */
using UnityEngine;

using System.Collections.Generic;


public class TempWorldState : MonoBehaviour {
	public static TempWorldState instance;

	public Dictionary<string, int> states = new Dictionary<string, int>();

	public void SetState(string key, int value){
		states[key] = value;
	}

	public int GetState(string key){
		int value;
		if (states.TryGetValue(key, out value)){
			return value;
		}
		else{
			return 0;
		}
	}

	void Awake(){
		instance = this;
	}
}
