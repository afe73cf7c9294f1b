using UnityEngine;

public class SetHardcoreModeOn : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Sets the flag as soon as this object starts.
		SaveFlags.instance.AddFlag("hardcoremode");
	}
}
