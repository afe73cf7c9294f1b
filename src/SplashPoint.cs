using UnityEngine;

/// <summary>
/// Plays its particle splash once each time this point goes from above the water to below it.
/// </summary>
public class SplashPoint : MonoBehaviour 
{
	Vector3 _lastPos;
	/// <summary>
	/// Starts true so an object spawned below the surface does not splash on its first frame.
	/// </summary>
	bool _wasUnderwaterLastFrame = true;

	void Start () 
	{
		_lastPos = VirtualPosition.WorldToVirtual(transform);
	}
		
	void Update () 
	{
		var isUnderwater = OceanMaster.IsLocUnderwater(transform.position);

		// Only the above-to-below transition splashes; staying underwater or surfacing does
		// nothing.
		if(!_wasUnderwaterLastFrame && isUnderwater)
		{
			MakeSplash();
		}

		_wasUnderwaterLastFrame = isUnderwater;
	}

	void MakeSplash()
	{
		GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Returns a drag opposite the forward motion since the start position, scaled by speed
	/// squared; zero when moving backward or sideways.
	/// </summary>
	Vector3 GetDragVector()
	{
		var drag = VirtualPosition.WorldToVirtual(transform) - _lastPos; // drag vector

		if(Vector3.Dot(drag, transform.forward) <= 0) // the drag is not in the direction of the forward drag of the object
		{
			return Vector3.zero;
		}

		var forwardDirection = Vector3.Project(drag, transform.forward); // get vector that is the projection of the drag vector onto the forward direction of theis object
		// Magnitude is squared: a forward move of 2 gives a vector of length 4 pointing backward.
		return -forwardDirection * forwardDirection.magnitude;
	}
}
