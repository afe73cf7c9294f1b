using UnityEngine;

public class DragByRotation : MonoBehaviour
{
	/// <summary>
	/// Defines the amount of drag applied based on the angle between the object and velocity.
	/// 90 = 7 = right angle, increased drag 
	/// </summary>
	public AnimationCurve dragAtDegrees = new AnimationCurve(new Keyframe(0f, .5f), new Keyframe(90f, 7f), new Keyframe(180f, 1f));

	[Range(0f, 1f)]
	public float momentumInheritance = 1f;

	public float airDrag = 0.05f;

	void FixedUpdate()
	{
		if (!OceanMaster.IsLocUnderwater(transform.position))
		{
			GetComponent<Rigidbody>().drag = airDrag;
		}
		else
		{
			// Angle to the right axis minus 90 gives a signed angle: 0 when moving along
			// forward/back, ±90 when sliding sideways.
			float inDegrees = Vector3.Angle(GetComponent<Rigidbody>().velocity, transform.right) - 90f;

			GetComponent<Rigidbody>().drag = dragAtDegrees.Evaluate(Mathf.Abs(inDegrees));

			// Pushes along the right axis in proportion to sideways angle and speed.
			GetComponent<Rigidbody>().AddForce(inDegrees * transform.right * momentumInheritance * GetComponent<Rigidbody>().velocity.magnitude);
		}
	}
}
