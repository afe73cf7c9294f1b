/*
 * Moves targetTransform straight toward the player at a constant speed, in units per second.
 */
using UnityEngine;

public class MoveTowardsPlayer : MonoBehaviour
{
	public Transform targetTransform;
	public float speed;
	public bool lockYAxis;

	private Transform playerTransform;

	void Start()
	{
		if (!targetTransform)
		{
			targetTransform = transform;
		}

		// Player.instance must exist by Start, because Update reads this transform every frame.
		playerTransform = Player.instance.transform;
	}

	void Update()
	{
		Vector3 dir = (playerTransform.position - targetTransform.position).normalized;
		// Normalizing makes speed independent of distance. With lockYAxis on, the vertical part is
		// dropped after scaling, so dir (0.6,0.8,0) at speed 10 moves at only 6 units per second.
		Vector3 speedDir = dir * speed;

		if (lockYAxis)
		{
			speedDir = new Vector3(speedDir.x, 0, speedDir.z);
		}

		targetTransform.position += speedDir * Time.deltaTime;
	}
}
