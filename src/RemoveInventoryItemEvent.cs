/*
 * When the event starts, removes one item with itemID from the inactive item container, and does
 * nothing if no such item is found.
 */
using UnityEngine;

public class RemoveInventoryItemEvent : GameEvent {

	public int itemID;

	public override void OnStartEvent () {
		print ("starting event");
		Item item = Inventory.instance.inactiveItemContainer.GetItemWithID(itemID);
		if (item) {
			Inventory.instance.inactiveItemContainer.RemoveItem(item,1);
		}
	}


}
