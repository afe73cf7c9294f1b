using UnityEngine;
using System.Collections.Generic;

public class FloatPointMaster : MonoBehaviour
{
	public GameObject testPrefab;

	/// <summary>
	/// The amount of negative gravity rigidbodies float pts are allowed to add to the world
	/// </summary>
	public float upwardForce = 10f;

	/// <summary>
	/// The min space between two added float points
	/// </summary>
	public float floatPointSpacing = 2f;

	/// <summary>
	/// The max depth allowed to work - prevents float point drag spikes at very shallow yet deeper than the actual boat depend points.
	/// </summary>
	public float fpMaxDepth = 2f;

	public float dragScalar = 100f;

	List<FloatPoint> _floatPoints = new List<FloatPoint>();

	public void RegisterFloatPoint(FloatPoint floatPoint)
	{
		_floatPoints.Add(floatPoint);
	}

	void ApplyForces()
	{
		for (int i = 0; i < _floatPoints.Count; i++)
		{
			Vector3 worldPos = _floatPoints[i].transform.position;
			float yPos = OceanMaster.HeightAtGlobalLoc(worldPos);

			// Points at or above the surface get no force but still update their last position
			// below.
			if (worldPos.y <= yPos)
			{
				float depth = yPos - worldPos.y;

				// Lerp clamps, so depth 1 with max depth 2 gives 0.5, and anything deeper than
				// fpMaxDepth gives the full 1.
				float scalarAtDepth = Mathf.Lerp(0f, 1f, depth / fpMaxDepth);

				Vector3 normalAtPoint = OceanMaster.NormalAtGlobalLoc(worldPos, yPos);

				Vector3 localLastDelta = _floatPoints[i].GetDragVector();

				GetComponent<Rigidbody>().AddForceAtPosition(
					normalAtPoint * upwardForce * scalarAtDepth * _floatPoints[i].floatScalar
					+ localLastDelta * dragScalar * _floatPoints[i].dragScalar
				, worldPos);
			}

			// Must run every step, even out of water, otherwise the next drag vector spans several
			// steps and spikes.
			_floatPoints[i].UpdateLastPosition();
		}
	}

	void FixedUpdate()
	{
		ApplyForces();
	}
}
