/*
 * Removes items from the player's inventory, taking them from the configured counts and from an
 * optional item-list component.
 */
using UnityEngine;

public class DestroyInventoryItemsAction : MonoBehaviour, IAction
{

	public ItemCount[] items;
	public Component IItemListComponent;

	public void DoAction(object o)
	{

		if (items.Length > 0)
			Inventory.instance.DestroyItems(items);

		// A component that is not an IItemsList is skipped, and both sources can apply in one
		// call.
		IItemsList list = IItemListComponent as IItemsList;

		if (list != null)
		{
			Inventory.instance.DestroyItems(list.itemList);
		}

	}
}
