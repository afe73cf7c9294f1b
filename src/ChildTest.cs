/*
 * Logs how many Collider components this object and its children carry.
 */
using UnityEngine;

public class ChildTest : MonoBehaviour 
{
	void Start () 
	{
		Collider[] all = GetComponentsInChildren<Collider>();
		print("Found " + all.Length);
	}
}
