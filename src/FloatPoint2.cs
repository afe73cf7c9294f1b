/*
 * Applies buoyancy and a forward "slap" resistance to targetRigid from this point, and raises its
 * drag while the point is under the waves. Each FixedUpdate measures the point's velocity from
 * _lastPosition and its depth below OceanMaster's wave height, then pushes at this transform's
 * position. The drag change goes through an AddOnceEnforcer, whose Add or Remove result is added
 * to targetRigid.drag. AfterReposition resets _lastPosition after VirtualPosition moves things, so
 * the next velocity sample starts from the new position.
 */
using UnityEngine;

public class FloatPoint2 : MonoBehaviour
{
	public Rigidbody targetRigid;

	public float forcePerMeter = 1f;
	public float maxDepth = 2f;

	public float slapForceScalar = 1f;

	public float dragIncreaseWhenInWater = 0f;
	AddOnceEnforcer dragAdd;

	bool _isUnderwater;
	float _currentDepth;

	public bool isUnderwater
	{
		get
		{
			return _isUnderwater;
		}
	}

	public float currentDepth
	{
		get
		{
			return _currentDepth;
		}
	}

	public void SetDragIncreaseWhenInWater(float newVal)
	{
		dragIncreaseWhenInWater = newVal;

		if (dragAdd != null)
		{
			// The old enforcer's Remove result is added back to drag before it is replaced with
			// one for newVal.
			targetRigid.drag += dragAdd.Remove();
		}

		dragAdd = new AddOnceEnforcer(newVal);
	}

	Vector3 _lastPosition;
	Vector3 _velocity;

	void FixedUpdate()
	{
		_velocity = (transform.position - _lastPosition) / Time.deltaTime;

		// Positive when moving along forward; the result scales a force along -forward, so motion
		// in either direction is resisted.
		float forwardForceScalar = Vector3.Dot(_velocity, transform.forward) * slapForceScalar;

		_currentDepth = GetDepth();

		// Buoyancy rises linearly with depth up to maxDepth: with maxDepth 2, a depth of 1 gives
		// half of forcePerMeter and a depth of 3 gives all of it.
		float scalarAtDepth = Mathf.Clamp01(_currentDepth / maxDepth);

		if (_currentDepth > 0f)
		{
			_isUnderwater = true;

			Vector3 forces = Vector3.up * forcePerMeter * scalarAtDepth;

			forces += forwardForceScalar * -transform.forward;

			targetRigid.AddForceAtPosition(forces, transform.position);

			targetRigid.drag += dragAdd.Add();
		}
		else
		{
			_isUnderwater = false;

			targetRigid.drag += dragAdd.Remove();
		}

		_lastPosition = transform.position;
	}

	float GetDepth()
	{
		float yPos = OceanMaster.HeightAtGlobalLoc(transform.position);

		return yPos - transform.position.y;
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;

		Gizmos.DrawSphere(transform.position, .5f);
	}

	void Start()
	{
		dragAdd = new AddOnceEnforcer(dragIncreaseWhenInWater);

		if (!targetRigid)
		{
			targetRigid = GetComponent<Rigidbody>();
		}

		_lastPosition = transform.position;

		VirtualPosition.instance.postRepositionEvent += AfterReposition;
	}

	void Awake()
	{
		// Filling the depth in Awake means currentDepth has a value before the first FixedUpdate.
		_currentDepth = GetDepth();
	}

	void OnDestroy()
	{
		VirtualPosition.instance.postRepositionEvent -= AfterReposition;
	}

	void AfterReposition()
	{
		_lastPosition = transform.position;
	}
}
