/*
 * Subscribes in Awake to the referenced observer's updated event and prints each time it fires.
 */
using UnityEngine;
using System;

public class LearningObservers2 : MonoBehaviour 
{
	public LearningObservers lo;

	public void OnUpdated(object sender, EventArgs e)
	{
		print ("we were told it updated ");
	}

	void Awake()
	{
		lo.updated += OnUpdated;
	}
	

}
