/*
 * Logs at start how many active Transforms, one per active GameObject, exist in the scene.
 */
using UnityEngine;

public class CountGameObjectsInScene : MonoBehaviour 
{
	void Start () 
	{
		Object[] objects = FindObjectsOfType(typeof(Transform));
		
		print("there are " + objects.Length + " transforms in the scene");
	}
	
	void Update () 
	{
		
	}
}
