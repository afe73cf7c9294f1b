/*
 * Each frame, asks the ocean whether this object's position is underwater.
 */
using UnityEngine;

public class CharacterFloat : MonoBehaviour {
	void Update () {
		if(OceanMaster.IsLocUnderwater(transform.position)) {
		}
	}
}
