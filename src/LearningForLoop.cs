/*
 * Prints 0 to 5 and then 1 to 9, because the counter is reset once.
 */
using UnityEngine;

public class LearningForLoop : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		bool printed = false;
		
		for (int i = 0; i < 10; i++)
		{
			print(i);
			
			if (i == 5 && !printed)
			{
				i = 0;
				printed = true;
			}
		}
	}
}
