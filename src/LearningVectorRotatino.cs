using UnityEngine;

/// <summary>
/// Empty practice component.
/// </summary>
public class LearningVectorRotatino : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
