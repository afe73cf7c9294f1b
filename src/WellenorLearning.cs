using UnityEngine;

public class WellenorLearning : MonoBehaviour 
{
	public Vector3 velocity;

	// Update is called once per frame
	void Update () 
	{
		// Scaled by deltaTime, so velocity is in units per second whatever the frame rate.
		transform.position = transform.position + velocity * Time.deltaTime;
	}
}
