using UnityEngine;

public class SetRelativeAngularPos : MonoBehaviour
{
	public float degrees = 0;
	public float distance = 1;

	public void Start() 
	{
		if (transform.parent != null) 
		{
			// Rotates the parent's Euler angles as a vector, so the offset depends on the parent's
			// rotation values, not just degrees and distance.
			Vector3 shift = Quaternion.Euler(0, degrees, 0) * transform.parent.eulerAngles * this.distance;
			print("shift is " + shift);
			transform.position = transform.parent.position + shift;
		}
	}
}
