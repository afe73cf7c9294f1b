using UnityEngine;
using System.Collections.Generic;

public class LearningSortedList : MonoBehaviour
{
	public List<double> sl = new List<double>();
	
	// Use this for initialization
	void Start () 
	{
		sl.Add(5);
		sl.Add(3);
		sl.Add(2);
		// Ascending sort, so index 0 prints the smallest value, 2.
		sl.Sort();
		
		print (sl[0]);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
