using UnityEngine;

/// <summary>
/// While projecting, the object follows the point the player looks at, turns with the rotate
/// inputs, and tests its own Conditions there (handed the RaycastHit). Subclasses decide what a
/// valid spot is used for.
/// </summary>
public class ProjectableObject : MonoBehaviour {
	[Tooltip("Farthest distance from the camera the object is projected to.")]
	public float maxDistance = 10f;
	[Tooltip("Degrees turned per frame while a rotate input is held.")]
	public float rotateSpeed = 2f;

	/// <summary>
	/// True while the object sits on a spot that passes its Conditions.
	/// </summary>
	protected bool _inValidPosition;

	bool _projecting;
	Collider[] _colliders;

	/// <summary>
	/// The object's own colliders are off while projecting, so the look ray does not hit the object
	/// itself.
	/// </summary>
	public virtual void StartProjecting() {
		_projecting = true;
		_colliders = GetComponentsInChildren<Collider>();
		foreach(Collider c in _colliders) {
			c.enabled = false;
		}
	}

	public virtual void StopProjecting() {
		_projecting = false;
		if(_colliders != null) {
			foreach(Collider c in _colliders) {
				c.enabled = true;
			}
		}
	}

	void Update() {
		if(!_projecting) {
			return;
		}

		Camera cam = Framework.mainCamera;
		RaycastHit hit;
		if(Physics.Raycast(cam.transform.position, cam.transform.forward, out hit, maxDistance, LayerMaskMaster.GetMask(LayerMaskType.PhysicalMinusPlayer))) {
			transform.position = hit.point;
			_inValidPosition = Conditional.CheckConditionsOnGameObject(gameObject, hit);
		}
		else {
			_inValidPosition = false;
		}

		float rotate = SaltInputManager.instance.GetAxis(InputName.RotateRight) - SaltInputManager.instance.GetAxis(InputName.RotateLeft);
		transform.Rotate(0f, rotate * rotateSpeed, 0f);
	}
}
