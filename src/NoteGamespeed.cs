using UnityEngine;

public class NoteGamespeed : MonoBehaviour 
{
	public bool resetSpeed;
	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
		// Forces normal speed every frame while ticked, overriding any other change to timeScale.
		if (resetSpeed)
		{
			Time.timeScale = 1;
		}
	}
}
