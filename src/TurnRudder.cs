/*
 * Holds a rudder angle limited to plus or minus maxDegrees and applies a yaw torque to the target
 * body in proportion to that angle and the body's speed.
 */
using UnityEngine;

public class TurnRudder : MonoBehaviour 
{
	public Rigidbody targetRigidbody;

	public float rotationSpeed = 1.0f;
	public float maxDegrees = 70;
	public float turnForce = 1;
	float _currentDegrees = 0;

	public bool Rotate(float degrees)
	{
		// A step that would pass the limit is refused outright rather than clamped: at 65 with a
		// limit of 70, Rotate(10) returns false and nothing moves.
		if(_currentDegrees + degrees > maxDegrees || _currentDegrees + degrees < -maxDegrees)
		{
			return false;
		}

		transform.Rotate(Vector3.up * degrees);
		_currentDegrees += degrees;
		return true;
	}

	void FixedUpdate()
	{
		if(!targetRigidbody)
		{
			return;
		}

		// Torque grows with speed, so the rudder has no effect on a body at rest.
		targetRigidbody.AddRelativeTorque(-Vector3.up * _currentDegrees * turnForce * targetRigidbody.velocity.magnitude);
	}

	public float currentDegrees
	{
		get
		{
			return _currentDegrees;
		}
	}
}
