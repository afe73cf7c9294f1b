/*
 * Reads or loads save data through a game object's ISaveData interface. Both methods quietly do
 * nothing when the object is null or lacks the interface.
 */
using UnityEngine;

public static class SaveDataHelper {
	public static object GetSaveDataFromGameObject (GameObject go)
	{
		if (go!=null)
		{
			ISaveData isd = go.GetInterface<ISaveData> ();
			if (isd != null)
			{
				return isd.GetSaveData();
			}
		}
		// Null here means either no object or no ISaveData implementation.
		return null;
	}

	public static void LoadSaveDataToGameObject (GameObject go, object data)
	{
		if (go!=null)
		{
			ISaveData isd = go.GetInterface<ISaveData> ();
			if(isd!=null)
			{
				isd.LoadSaveData(data);
			}
		}
	}
}
