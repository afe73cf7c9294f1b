/*
 * Turns objects into Base64 strings stored in PlayerPrefs via BinaryFormatter, and back again.
 * Load returns default(T) when a key is missing, empty or fails to deserialize.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class SaveSerializer {

	public static void Save<T>(T obj, string key)
	{
		if (obj==null)
		{
			Debug.LogError("Unable to serialize and save a null object");
		}

		var formatter=new BinaryFormatter ();
		var stream=new MemoryStream ();
		formatter.Serialize (stream, obj);

		// Base64 encoding lets the binary data fit PlayerPrefs' string storage.
		PlayerPrefs.SetString(key, System.Convert.
		    ToBase64String(stream.GetBuffer()));
	}

	public static T Load<T>(string key)
	{
		string data = PlayerPrefs.GetString(key);
		if (!string.IsNullOrEmpty(data))
		{//String is long, so upon first run, nothing should be loaded. A sudden error corrupt data will be loaded.
			var formatter = new BinaryFormatter();
			var stream =new MemoryStream(System.Convert.FromBase64String(data));
			try {
				// A cast or format failure is caught, so callers see default(T) just as for a
				// missing key.
				return (T) formatter.Deserialize(stream);
			} catch {return default(T);}
		}
		return default(T);
	}

	public static void Delete(string key)
	{
		PlayerPrefs.DeleteKey (key);
	}
}
