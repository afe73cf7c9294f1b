/*
 * Keeps the star cube centered on the player each frame, after movement.
 */
using UnityEngine;

public class StarCube : MonoBehaviour {

	public GameObject playerObject;

	void LateUpdate () {
		transform.position = playerObject.transform.position;
	}
}
