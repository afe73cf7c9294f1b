using System.Collections.Generic;
using UnityEngine;

public class StaticPositionalSaveMaster : MonoBehaviour, ISavable{

	public static StaticPositionalSaveMaster instance;
	Dictionary<string, List<SimpleVector3> > d = new Dictionary<string, List <SimpleVector3>>();

	public void AddPosition(string key, Vector3 position)
	{
		if (!d.ContainsKey(key))
		{
			d[key]=new List<SimpleVector3>();
		}
		if (!d[key].Contains(new SimpleVector3(position)))
		{
			d[key].Add(new SimpleVector3(position));
		}
		SaveMaster.Save (this);
	}

	public void AddPositions(string key, IEnumerable<Vector3> positions)
	{
		foreach (Vector3 pos in positions)
		{
			AddPosition(key, pos);
		}
	}

	public bool HasPosition(string key, Vector3 position)
	{
		if (d.ContainsKey(key) && d[key].Contains(new SimpleVector3(position)))
		{
			return true;
		}
		return false;
	}

	public void OnSave(string prefix)
	{
		if (d != null)
		{
			SaveSerializer.Save(d, prefix + "SPDictionary");
		}
		else
		{
			Debug.LogWarning("StaticPositionalSaveMaster's dictionary was null when trying to save.", this);
		}
	}

	public void OnLoad(string prefix)
	{
		//Deserialize the data and copy it to our variable.
		d = SaveSerializer.Load<Dictionary<string, List <SimpleVector3>>>(prefix + "SPDictionary");

		if (d == null)
		{
			d=new Dictionary<string, List<SimpleVector3>>();
		}

	}

	public void OnDeleteSave(string prefix)
	{
		//Clear existing values.
		PlayerPrefs.DeleteKey (prefix + "SPDictionary");
	}

	void Awake()
	{
		instance = this;
		SaveMaster.RegisterSavable (this);
	}
}
