using UnityEngine;
using System.Linq;

//NOTE: Needs to be first in execution order to be able to react to load data

//Distributes save events to saveable objects nested below this object
public class SaveDataParent : MonoBehaviour {
	public GameObject[] saveDataChildren;

	 ISaveDataEvent		saveDataEventInterface;

	/// <summary>
	/// Without an ISaveDataEvent on this object, no save or load event is ever passed on.
	/// </summary>
	void Awake () {
		saveDataEventInterface = gameObject.GetInterface<ISaveDataEvent>();
		if (saveDataEventInterface != null) {
			saveDataEventInterface.getSaveDataEvent += OnSaveDataEvent;
			saveDataEventInterface.loadSaveDataEvent += OnLoadDataEvent;
		}
		else {
			Debug.LogWarning("SaveDataParent found no ISaveDataEvent", this);
		}
	}

	void OnSaveDataEvent (SaveData data) {
		// Interfaces are looked up on every event, so children added to the array later are still
		// included.
		var allSavables = saveDataChildren.SelectMany(n => n.GetInterfaces<ISavableData>());
		foreach (var savable in allSavables) {
			//Make sure not to recursively call with self
			if (savable != saveDataEventInterface) {
				savable.GetSaveData(data);
            }
		}
	}

	void OnLoadDataEvent (SaveData data) {
		var allSavables = saveDataChildren.SelectMany(n => n.GetInterfaces<ISavableData>());
		foreach (var savable in allSavables) {
			//Make sure not to recursively call with self
			if (savable != saveDataEventInterface) {
				savable.LoadSaveData(data);
			}
		}
	}
}
