/*
 * Records sets of world positions per string key, stored as SimpleVector3 and serialized as one
 * dictionary under prefix + "SPDictionary". Every AddPosition persists through
 * SaveMaster.Save(this). OnLoad replaces the dictionary wholesale, falling back to an empty one.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticPositionalSaveMaster : MonoBehaviour, ISavable{

	public static StaticPositionalSaveMaster instance;
	Dictionary<string, List<SimpleVector3> > _positionsByKey = new Dictionary<string, List <SimpleVector3>>();

	public void AddPosition(string key, Vector3 position)
	{
		if (!_positionsByKey.ContainsKey(key))
		{
			_positionsByKey[key]=new List<SimpleVector3>();
		}
		// The duplicate check uses List.Contains, so it depends on SimpleVector3's equality. The
		// save below runs even when nothing was added.
		if (!_positionsByKey[key].Contains(new SimpleVector3(position)))
		{
			_positionsByKey[key].Add(new SimpleVector3(position));
		}
		SaveMaster.Save (this);
	}

	public void AddPositions(string key, IEnumerable<Vector3> positions)
	{
		foreach (Vector3 pos in positions)
		{
			// Each position triggers its own save, so n positions mean n serializations.
			AddPosition(key, pos);
		}
	}

	public bool HasPosition(string key, Vector3 position)
	{
		// Returns false for an unknown key as well as for an unknown position.
		if (_positionsByKey.ContainsKey(key) && _positionsByKey[key].Contains(new SimpleVector3(position)))
		{
			return true;
		}
		return false;
	}

	public void OnSave(string prefix)
	{
		if (_positionsByKey != null)
		{
			SaveSerializer.Save(_positionsByKey, prefix + "SPDictionary");
		}
		else
		{
			Debug.LogWarning("StaticPositionalSaveMaster's dictionary was null when trying to save.", this);
		}
	}

	public void OnLoad(string prefix)
	{
		//Deserialize the data and copy it to our variable.
		_positionsByKey = SaveSerializer.Load<Dictionary<string, List <SimpleVector3>>>(prefix + "SPDictionary");

		if (_positionsByKey == null)
		{
			_positionsByKey=new Dictionary<string, List<SimpleVector3>>();
		}

	}

	public void OnDeleteSave(string prefix)
	{
		//Clear existing values.
		PlayerPrefs.DeleteKey (prefix + "SPDictionary");
	}

	void Awake()
	{
		// The latest Awake wins the static instance.
		instance = this;
		SaveMaster.RegisterSavable (this);
	}
}
