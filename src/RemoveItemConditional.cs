/*
 * When OnConditionsMet is called, removes one unit of the item with itemID from the inactive
 * container; absent items are ignored.
 */
using UnityEngine;

public class RemoveItemConditional : MonoBehaviour
{

    public int itemID;

    public void OnConditionsMet()
    {
        Item item = Inventory.instance.inactiveItemContainer.GetItemWithID(itemID);
        if (item)
        {
            Inventory.instance.inactiveItemContainer.RemoveItem(item, 1);
        }
    }
}
