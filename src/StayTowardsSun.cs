using UnityEngine;

/// <summary>
/// Keeps this object distance from the main camera in the direction of the sun (a celestial body
/// lies along its -forward), so effects that need the sun's position, such as sun shafts, can use
/// this transform.
/// </summary>
public class StayTowardsSun : MonoBehaviour {
	public Transform sun;
	public float distance = 1000f;

	void LateUpdate() {
		Camera cam = Camera.main;
		Vector3 center = cam ? cam.transform.position : Vector3.zero;
		transform.position = center - sun.forward * distance;
	}
}
