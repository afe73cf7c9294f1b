using UnityEngine;

public class SetRelativeAngularPos : MonoBehaviour
{
	public float degrees = 0;
	public float distance = 1;

	public void Start() 
	{
		if (transform.parent != null) 
		{
			// Rotates the parent's forward direction by degrees about the parent's Y axis,
			// then scales it by distance.
			Vector3 shift = transform.parent.rotation * Quaternion.Euler(0, degrees, 0) * Vector3.forward * this.distance;
			print("shift is " + shift);
			transform.position = transform.parent.position + shift;
		}
	}
}
