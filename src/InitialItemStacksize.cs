/*
 * At start, copies stackSize onto an Item on this object, if one is present.
 */
using UnityEngine;

public class InitialItemStacksize : MonoBehaviour 
{
	public int stackSize;
	
	// Use this for initialization
	void Start () 
	{
		Item item = GetComponent<Item>();
		
		if (item)
			item.stackSize = stackSize;
	}
}
