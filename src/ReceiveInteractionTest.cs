using UnityEngine;

public class ReceiveInteractionTest : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Receivers for Interact, InteractUp, MouseEnter and MouseExit messages sent by name.
	/// </summary>
	void Interact()
	{
		print ("INTERACTED");
	}
	
	void InteractUp()
	{
		print ("Interact Up");
	}
	
	void MouseEnter()
	{
		// Accessing material creates a per-renderer copy, so only this object turns blue.
		GetComponent<Renderer>().material.color = Color.blue;
	}
	
	void MouseExit()
	{
		GetComponent<Renderer>().material.color = Color.white;
	}
}
