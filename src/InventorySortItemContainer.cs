/*
 * Removes every added item at once and passes it to the inventory to place.
 */
using UnityEngine;

public class InventorySortItemContainer : ItemContainer {

	protected override void OnAddItem(Item item)
    {
        RemoveItem(item);
        Inventory.instance.AddItem(item);

    }
}
