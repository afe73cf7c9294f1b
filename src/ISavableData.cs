/*
 * GetSaveData takes a SaveData and returns one; LoadSaveData reads one back.
 */
using UnityEngine;

public interface ISavableData {

	SaveData GetSaveData(SaveData data);

	void LoadSaveData(SaveData data);

}
