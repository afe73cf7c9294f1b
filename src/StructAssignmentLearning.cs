using UnityEngine;

public class StructAssignmentLearning : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		Vector3 life;
		
		// All fields must be set before the struct is read, or compilation fails.
		life.x = 1;
		life.y = 1;
		life.z = 1;
		
		print (life);
	}
}
