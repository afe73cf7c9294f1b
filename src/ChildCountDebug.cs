using UnityEngine;

public class ChildCountDebug : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Counts direct children only, not grandchildren.
		print("Children: " + transform.childCount);
	}
}
