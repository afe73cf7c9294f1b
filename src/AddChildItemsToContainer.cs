/*
 * At start, adds each Item on this object or its children to the assigned container; without a
 * container it does nothing.
 */
using UnityEngine;

public class AddChildItemsToContainer : MonoBehaviour 
{
	public ItemContainer ic;
	private Item firstItem;
	// Use this for initialization
	void Start () 
	{
		if (!ic)
			return;
		
		Item[] itemsInChildren = GetComponentsInChildren<Item>();
		
		foreach (Item item in itemsInChildren)
		{
			ic.AddItem(item);
			
			if (!firstItem)
				firstItem = item;
		}
	}
}
