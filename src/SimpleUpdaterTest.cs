/*
 * Runs an empty 40-iteration loop on each GUI event.
 */
using UnityEngine;

public class SimpleUpdaterTest : MonoBehaviour 
{
	void OnGUI()
	{
		for (int x = 0; x < 40; x++)
		{
		}
	}
}
