/*
 * Serializable struct bundling an integer id with a Vector3 position and Quaternion rotation.
 */
using UnityEngine;

[System.Serializable]
public struct PosRotID {
	
	public int id;
	public Vector3 position;
	/// <summary>
	/// A default-constructed struct leaves this at (0,0,0,0), not Quaternion.identity.
	/// </summary>
	public Quaternion rotation;
}
