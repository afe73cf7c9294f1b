/*
 * Copies the configured field of view into the attached Camera once in Start; later option changes
 * are not applied.
 */
using UnityEngine;

[RequireComponent (typeof (Camera))]
public class LoadFOV : MonoBehaviour {

	void Start () {
		GetComponent<Camera>().fieldOfView = GameOptionsMaster.instance.fieldOfView;
	}
}
