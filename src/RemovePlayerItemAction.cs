using UnityEngine;

/// <summary>
/// Remove items from inventory.
/// </summary>
public class RemovePlayerItemAction : MonoBehaviour, IAction {
	/// <summary>
	/// The found item is cached in itemRef for later calls.
	/// </summary>
	public Item itemRef; //Assign here if running through action
	public int count = 0;
	public void DoAction(object o)
	{
		if(itemRef == null)
		{
			itemRef = GetComponent<Item>(); //if no item assigned get from object if attached
		}
		
		if(itemRef != null)
		{
			Inventory.instance.DestroyItem(itemRef, count); //destroy [count] number of this item
		}
	}
}
