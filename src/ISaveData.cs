/*
 * Saves and loads state as an untyped object, leaving casting to implementers.
 */
using UnityEngine;

public interface ISaveData {

	object GetSaveData();
	void LoadSaveData(object data);

}
