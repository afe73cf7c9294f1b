/*
 * Holds key/value pairs in memory only, in one dictionary per value type keyed by System.Type.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaveGame : MonoBehaviour {

	Dictionary<System.Type, object> data = new Dictionary<System.Type, object>();

	public void SetValue<T>(string key, T value)
	{
		Dictionary<string, T> dict = GetDictionary<T>();
		dict[key] = value;
	}

	public T GetValue<T>(string key, T defaultValue)
	{
		Dictionary<string, T> dict = GetDictionary<T>();

		T result;
		if (dict.TryGetValue(key, out result))
			return result;

		return defaultValue;
	}

	public T GetValue<T>(string key)
	{
		return GetValue<T>(key, default(T));
	}

	public void Save()
	{
	}

	/// <summary>
	/// Creates and registers the dictionary for T on first use, so SetValue&lt;int&gt;("a", 3) and
	/// GetValue&lt;float&gt;("a") read separate stores, and the latter returns 0.
	/// </summary>
	Dictionary<string, T> GetDictionary<T>()
	{
		object result;
		if (data.TryGetValue(typeof(T), out result))
		{
			Dictionary<string, T> dict = result as Dictionary<string, T>;
			return dict;
		}

		Dictionary<string, T> newDict = new Dictionary<string, T>();
		data.Add(typeof(T), newDict);
		return newDict;
	}
}
