/*
 * In Awake, builds an id-to-prefab lookup from prefabs2 using each prefab's IIntID id. Prefabs
 * without IIntID are skipped. For a duplicate id the first prefab is kept and an error is logged.
 * GetPrefab returns null for unknown ids.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class PrefabRefTable : MonoBehaviour {
	[Serializable]
	public class PrefabReference {
		public GameObject prefab;
		public int id;

		public PrefabReference (GameObject prefab, int id) {
			this.prefab = prefab;
			this.id = id;
		}
	}

	public GameObject[] prefabs2;

	Dictionary<int, GameObject> dictionary = new Dictionary<int, GameObject>();

	public GameObject GetPrefab (int id) {
		if (dictionary.ContainsKey (id)) {
			return dictionary[id];
		}
		else {
			return null;
		}
	}

	public void Add (GameObject newGO) {
		// Copies the array with one more element. The dictionary is built only in Awake, so a
		// prefab added later is not found by GetPrefab.
		prefabs2 = prefabs2.Concat(new GameObject[]{newGO}).ToArray();
	}

	void Awake () {
		foreach (var prefab in prefabs2) {
			IIntID idGetter = prefab.GetInterface<IIntID>();
			if (idGetter != null) {
				var id = idGetter.intID;
				if (dictionary.ContainsKey(id)) {
					Debug.LogError("Reference table already has id: " + id + " " + prefab.name + " and " + dictionary[id].name);
				}
				else {
					dictionary.Add(id, prefab);
				}
			}
		}
	}
}
