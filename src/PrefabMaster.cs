/*
 * Maps each SavablePrefabs value to a GameObject that carries a PrefabSaver, as set in the list.
 * Savable objects look up their saver through GetSaver, and Save asks SaveMaster to save every
 * listed saver.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PrefabMaster : MonoBehaviour {
	public static PrefabMaster instance;

	public List<SavablePrefabItem> savablePrefabItems = new List<SavablePrefabItem>();

	void Awake () {
		// Savable.Awake reads this instance, so it must be set before any Savable wakes.
		instance = this;
	}

	public void Save () {
		foreach (var item in savablePrefabItems) {
			SaveMaster.Save(GetSaver(item.savablePrefab));
		}
	}

	public PrefabSaver GetSaver (SavablePrefabs prefab) {
		for (int i = 0; i < savablePrefabItems.Count; i++) {
			// The first matching entry wins; GetSaver returns null when no entry matches.
			if (savablePrefabItems[i].savablePrefab == prefab) {
				return savablePrefabItems[i].prefabSaver.GetComponent<PrefabSaver>();
			}
		}
		return null;
	}
}

[Serializable]
public class SavablePrefabItem{
	public SavablePrefabs savablePrefab;
	public GameObject prefabSaver;
}
