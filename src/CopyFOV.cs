/*
 * Keeps this object's camera field of view matched to another camera's every frame while the
 * active flag is set.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
public class CopyFOV : MonoBehaviour {
	
	public Camera cameraToCopy;
	Camera thisCamera;
	public bool active = true;

	// Use this for initialization
	void Start () {
		thisCamera = gameObject.GetComponent<Camera>();
	}
	
	/// <summary>
	/// Running in LateUpdate picks up field of view changes made during that frame's Update calls.
	/// </summary>
	void LateUpdate () {
		if(active)
			thisCamera.fieldOfView = cameraToCopy.fieldOfView;
	}
}
