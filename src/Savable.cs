/*
 * Base component for objects saved by a PrefabSaver. Awake finds this object's saver through
 * PrefabMaster by its prefab value and registers with it; OnDestroy unregisters. GetSaveData and
 * LoadSaveData are empty hooks for subclasses and feed the WorldState format. Save, Load and
 * DeleteSave handle PlayerPrefs keys that hold position and rotation components under a prefix.
 */
using UnityEngine;
using System.Collections.Generic;

public class Savable : MonoBehaviour, ISaveData
{
	public SavablePrefabs prefab;
	public PrefabSaver saver;
	public GameObject objToSave;
	
	public bool saveLocation = true;
    public bool useSaver = true;
    public virtual object GetSaveData()
    {
        return null;
    }

    public virtual void LoadSaveData(object data)
    {
    }

    public virtual void Save(string prefix)
	{
		// Prefix "P0" writes keys such as "P0Positionx". The rotation is stored as the raw
		// quaternion x, y, z and w.
		if (saveLocation) {
            Vector3 pos = objToSave.transform.GetVirtualPosition();
			PlayerPrefs.SetFloat(prefix+"Positionx", pos.x);
			PlayerPrefs.SetFloat(prefix+"Positiony", pos.y);
			PlayerPrefs.SetFloat(prefix+"Positionz", pos.z);

			PlayerPrefs.SetFloat(prefix+"Rotationx", objToSave.transform.rotation.x);
            PlayerPrefs.SetFloat(prefix + "Rotationy", objToSave.transform.rotation.y);
            PlayerPrefs.SetFloat(prefix + "Rotationz", objToSave.transform.rotation.z);
            PlayerPrefs.SetFloat(prefix + "Rotationw", objToSave.transform.rotation.w);
		}
	}
	
	public virtual void Load(string prefix)
	{
		// Only Positionx is checked; if any of the other six keys is missing, PlayerPrefs returns
		// 0 for it.
		if (PlayerPrefs.HasKey(prefix+"Positionx")) {
			float x = PlayerPrefs.GetFloat(prefix+"Positionx");
			float y = PlayerPrefs.GetFloat(prefix+"Positiony");
			float z = PlayerPrefs.GetFloat(prefix+"Positionz");

			float RotX = PlayerPrefs.GetFloat(prefix+"Rotationx");
			float RotY = PlayerPrefs.GetFloat(prefix+"Rotationy");
			float RotZ = PlayerPrefs.GetFloat(prefix+"Rotationz");
			float RotW = PlayerPrefs.GetFloat(prefix+"Rotationw");
			
            objToSave.transform.SetVirtualPosition (new Vector3(x, y, z));

			// The quaternion is rebuilt from the stored components as they are, without
			// normalizing.
			objToSave.transform.rotation = new Quaternion(RotX, RotY, RotZ, RotW);
		}
	}
	
	public virtual void DeleteSave(string prefix)
	{
		PlayerPrefs.DeleteKey(prefix+"Positionx");
		PlayerPrefs.DeleteKey(prefix+"Positiony");
		PlayerPrefs.DeleteKey(prefix+"Positionz");
		
		PlayerPrefs.DeleteKey(prefix+"Rotationx");
		PlayerPrefs.DeleteKey(prefix+"Rotationy");
		PlayerPrefs.DeleteKey(prefix+"Rotationz");
		PlayerPrefs.DeleteKey(prefix+"Rotationw");
	}

	void Awake () {
		// Defaults the saved object to this one; PrefabSaver.OnLoad sets it again on spawned
		// instances.
		objToSave = gameObject;
        if (useSaver) {
            // Needs PrefabMaster.instance to be set and a saver listed for this prefab; Register
            // then saves.
            saver = PrefabMaster.instance.GetSaver(prefab);
            saver.Register(this);
        }
	}

	void OnDestroy () {
        // saver stays null when useSaver is false.
        if (saver != null) {
            saver.UnRegister(this);
        }
	}
    protected Dictionary<string, object> ParamToObjectDictionary(object param) {
        // Returns null when the parameter is not that dictionary type.
        var result = param as Dictionary<string, object>;
        return result;
    }
}
