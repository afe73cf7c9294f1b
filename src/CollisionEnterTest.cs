/*
 * Logs the name of each object this one collides with, linking the log entry to it.
 */
using UnityEngine;

public class CollisionEnterTest : MonoBehaviour 
{	
	// Use this for initialization
	void Start () 
	{
	
	}

	void OnCollisionEnter(Collision col)
	{
		Debug.Log("Collided with " + col.transform.name, col.transform);
	}
}
