using UnityEngine;

public class Messenger : MonoBehaviour 
{
	public string message;
	
	// Use this for initialization
	void Start () 
	{
		// Calls the method named by message on every component of this object; an empty or unknown
		// name logs an error since a receiver is required.
		SendMessage(message);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
