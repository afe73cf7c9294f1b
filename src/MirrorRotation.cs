using UnityEngine;

public class MirrorRotation : MonoBehaviour 
{
	public Transform target;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (target)
		{
			// Copies rotation relative to each parent, so world rotations match only when the
			// parents align.
			transform.localRotation = target.localRotation;
		}
	}
}
