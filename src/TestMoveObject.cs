/*
 * On each physics step, sets X to a sine of elapsed time; scale sets the amplitude and speed the
 * frequency.
 */
using UnityEngine;

public class TestMoveObject : MonoBehaviour 
{
	public float scale = 1;
	public float speed = 1;
	
	void FixedUpdate()
	{
		float movement = Mathf.Sin(Time.time * speed) * scale;
		
		transform.position = new Vector3(movement, transform.position.y, transform.position.z);
	}
}
