/*
 * Swaps an item in its container for a fresh instance of a prefab, keeping the container but
 * destroying the old item's GameObject.
 */
using UnityEngine;

public class ReplaceItemAction : MonoBehaviour, IAction {

    public Item item;
    public GameObject replacementItemPrefab;

    public int replacementStackSize;
    public void DoAction(object o)
    {
        if (!item)
        {
            item = GetComponent<Item>();
        }
        if (!this.AssertNotNull(item))
        {
            return;
        }

        // The container is stored before removal, so the new item goes into the same container.
        ItemContainer container = item.currentItemContainer;
        container.RemoveItem(item);

        // The new item is created without a parent; AddItem is what places it.
        GameObject go = GameObject.Instantiate(replacementItemPrefab);
        Item newItem = go.GetComponent<Item>();
        // replacementStackSize applies only to stackable items; otherwise the prefab's stack size
        // is kept.
        if(newItem.isStackable)
        {
            newItem.stackSize = replacementStackSize;
        }
        container.AddItem(newItem);

        GameObject.Destroy(item.gameObject);
    }
}
