/*
 * Saves and restores every live instance of one prefab type. Savable instances register and
 * unregister here, and each change triggers SaveMaster.Save. OnSave sets a version key of 1 in
 * PlayerPrefs and stores the list of each instance's GetSaveData in WorldState. OnLoad picks the
 * format by that version: version 0 re-creates objects from per-object PlayerPrefs position keys
 * and deletes them; any other version destroys current instances and spawns one per stored entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class PrefabSaver : MonoBehaviour, ISavable {
	
	public GameObject prefab;
	public SavablePrefabs prefabType;

	public List<Savable> savableList;

	public void Register (Savable obj) {
		// A duplicate register is ignored and causes no save.
		if (!savableList.Contains(obj)) { 
			savableList.Add(obj);
			SaveMaster.Save(this);
		}
	}

	public void UnRegister (Savable obj) {
		savableList.Remove(obj);
		SaveMaster.Save(this);
	}

	void Awake () {
		savableList = new List<Savable>();
		SaveMaster.RegisterSavable(this);
	}

	public void OnSave(string prefix)
	{
		// Prefix "2" and a prefab named "Crate" give the key "2CrateSaveVersion".
		string versionKey = prefix + prefab.name + "SaveVersion";
		PlayerPrefs.SetInt(versionKey, 1);
		print("setting " + versionKey + " to 1");

		var save = new List<object>();
		for (int i = 0; i < savableList.Count; i++) {
			save.Add(savableList[i].GetSaveData());
		}
		// Prefix "2" and prefabType 4 give the key "2SavedWorldObject4".
		WorldState.instance.SetObject(prefix+"SavedWorldObject"+(int)prefabType, save);
	}

	public void OnLoad(string prefix)
	{
		string prefabName = prefab.name;
		string versionKey = prefix + prefabName+"SaveVersion";
		int version = PlayerPrefs.GetInt(versionKey, 0);

		if (version == 0) {
			print(versionKey+" was zero");
			string masterPrefix = prefix + "PrefabMaster";
			GameObject newGo;
			int count = 0;
			// Without a count key, count stays 0: nothing is spawned and existing instances are
			// kept.
			if (PlayerPrefs.HasKey (masterPrefix+prefabName+"Count")) {
				count = PlayerPrefs.GetInt (masterPrefix+prefabName+"Count");
				print("There are " + count + " objects");
				
				//Clear out old objects
				for (int i = 0; i < savableList.Count; i++) {
					if (savableList[i])
						Destroy (savableList[i].gameObject);
				}
				savableList.Clear();	
			}

			for (int i = 0; i < count; i++) {
				newGo = VirtualPosition.InstantiateGlobal (prefab);
				Savable saver = newGo.GetComponent<Savable>();
				saver.saver = this;
				saver.objToSave = saver.gameObject;
				// The per-object keys are deleted once read.
				saver.Load(masterPrefix+prefabName+i);
				saver.DeleteSave(masterPrefix+prefabName+i);
			}
		}
		else {
			//Clear out old objects
			for (int i = 0; i < savableList.Count; i++) {
				Destroy (savableList[i].gameObject);
			}
			savableList.Clear();	

			//Load
			var data = WorldState.instance.GetObject(prefix+"SavedWorldObject"+(int)prefabType) as List<object>;
			if (data != null) {
				for (int i = 0; i < data.Count; i++) {
					//Instantiate new object
					GameObject newGo = VirtualPosition.InstantiateGlobal(prefab);
					Savable saver = newGo.GetComponent<Savable>();
					// A spawned object without a Savable gets no data.
					if (saver)
						saver.LoadSaveData(data[i]);
				}
			}
		}
	}

	public void OnDeleteSave(string prefix)
	{
		string prefabName = prefab.name;
		string masterPrefix = prefix + "PrefabMaster";
		// Removes only the per-object PlayerPrefs keys, not the WorldState list.
		PlayerPrefs.DeleteKey(masterPrefix+prefabName+"Count");
		for (int i = 0; i < savableList.Count; i++) {
			savableList[i].DeleteSave(masterPrefix+prefabName+i);
		}
	}
}
