using UnityEngine;

/// <summary>
/// Add to any much smaller object with a collider (boxcollider) as a child of the object TO float and 
/// give a rigidbody.
/// </summary>
public class FloatPoint : MonoBehaviour
{
	// give some weight to individual floatpoints.
	public float floatScalar = 1f;
	public float dragScalar = 1f;

	public bool showGizmo = true;

	Vector3 _lastLoc;

	void OnDrawGizmos()
	{
		if (showGizmo)
		{
			Gizmos.color = Color.yellow;

			Gizmos.DrawSphere(VirtualPosition.WorldToVirtual(transform.position), .2f);
		}
	}

	void Start()
	{
		// Starting from the current position keeps the first drag vector near zero.
		_lastLoc = VirtualPosition.WorldToVirtual(transform);

		// as defined in ancestors it needs to find the floatpointmaster to register this floatpoint to be checked.
		FloatPointMaster floatPointMaster = this.GetComponentInAncestors<FloatPointMaster>();

		// Needs a FloatPointMaster somewhere above it; without one this throws.
		floatPointMaster.RegisterFloatPoint(this);
	}

	public Vector3 GetDragVector()
	{
		Vector3 delta = VirtualPosition.WorldToVirtual(transform) - _lastLoc;

		// Only forward movement produces drag; moving backwards or not at all returns zero.
		if (Vector3.Dot(delta, transform.forward) <= 0f)
		{
			return Vector3.zero;
		}

		Vector3 forwardDelta = Vector3.Project(delta, transform.forward);

		// Opposes forward motion with magnitude squared, e.g. a 0.5 step gives 0.25.
		return -forwardDelta * forwardDelta.magnitude;
	}

	public void UpdateLastPosition()
	{
		_lastLoc = VirtualPosition.WorldToVirtual(transform);
	}
}
