using UnityEngine;
using System;

public class DateStringTest : MonoBehaviour 
{

	void Start () 
	{
		// hh is 12-hour, so tt is needed to tell morning from afternoon; colons are avoided.
		string test = String.Format("text-{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now);
		print(test);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
