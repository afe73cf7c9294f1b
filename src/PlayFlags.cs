using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Flags that last for the current play only; unlike SaveFlags they are never saved.
/// </summary>
public class PlayFlags : MonoBehaviour {
	public static PlayFlags instance;

	private Dictionary<string, bool> _flags = new Dictionary<string, bool>();

	void Awake() {
		instance = this;
	}

	public void SetFlag(string key, bool value) {
		_flags[key] = value;
	}

	/// <summary>
	/// A flag never set reads false.
	/// </summary>
	public bool GetFlag(string key) {
		bool value;
		_flags.TryGetValue(key, out value);
		return value;
	}
}
