using UnityEngine;

/// <summary>
/// Empty practice component.
/// </summary>
public class PerformanceTest : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
}
