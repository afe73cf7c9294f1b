/*
 * Prints a message from each lifecycle callback, so their firing order shows in the console.
 */
using UnityEngine;

public class OnDisableTest : MonoBehaviour 
{
	// Use this for initialization
	void Awake () 
	{
		print ("awake");
	}
	void OnDisable()
	{
		print ("Disabled");
	}
	
	void OnDestroy()
	{
		print ("destoryed");
	}
	
	void Start()
	{
		print ("Start");
	}
	
	void OnEnable()
	{
		print ("Enabled");
	}
}
