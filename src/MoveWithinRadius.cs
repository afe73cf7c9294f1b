/*
 * Wanders around its local origin: it moves forward at speed, and whenever it ends up outside
 * radius it turns back toward the origin with a random swing.
 */
using UnityEngine;

/// <summary>
/// Defines an area around targetObject within which it can move, and movement speed.
/// </summary>
public class MoveWithinRadius : MonoBehaviour
{
	public Transform targetTransform;
	public float radius;
	public float speed;

	private float _sqrRadius;

	void Start()
	{
		if (targetTransform == null)
		{
			targetTransform = transform;
		}

		// Gives each object a random starting heading.
		targetTransform.localRotation *= Quaternion.AngleAxis(Random.value * 360, Vector3.up);

		// Comparing against the squared radius avoids a square root each frame; a radius of 3 is
		// stored as 9.
		_sqrRadius = radius * radius;
	}

	void Update()
	{
		targetTransform.localPosition += targetTransform.forward * speed * Time.deltaTime;

		// The heading changes only on frames spent outside the radius, and it is re-rolled on
		// every such frame until the object is back inside.
		if (targetTransform.localPosition.sqrMagnitude > _sqrRadius)
		{
			SetRandomDirection();
		}
	}

	private void SetRandomDirection()
	{
		// Get direction in a cone towards the origin since we're outside the radius
		Vector3 dirToTarget = -targetTransform.localPosition.normalized;
		Quaternion dirToOrigin = Quaternion.LookRotation(dirToTarget);

		// Swings the inward heading by a random yaw between -45 and 45 degrees.
		targetTransform.rotation = dirToOrigin * Quaternion.AngleAxis(Random.Range(-45f, 45f), Vector3.up);
	}

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, radius);
    }
}
