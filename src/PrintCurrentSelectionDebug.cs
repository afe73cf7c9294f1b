/*
 * Each frame, prints the name of the object the current EventSystem has selected, or "none" when
 * nothing is selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PrintCurrentSelectionDebug : MonoBehaviour 
{
	// Update is called once per frame
	void Update () 
	{
		GameObject currentlySelected = EventSystem.current.currentSelectedGameObject;
		
		if (currentlySelected)
			print(currentlySelected.name);
		else
			print ("none");
	}
}
