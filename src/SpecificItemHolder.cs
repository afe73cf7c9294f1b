/*
 * Takes one unit of a specific prefab's item from the player's inventory to place in the holder.
 * It returns null when the player has none.
 */
using UnityEngine;

public class SpecificItemHolder : ItemHolder 
{
    public GameObject itemPrefab;
	protected override Item GetItemFromPlayer()
	{
        Item item = Inventory.instance.GetItemByPrefab(itemPrefab);
        if (item)
        {
            // Only one unit is removed, so a stack of 5 leaves 4 in the container and hands over a
            // single item.
            Item subItem = item.itemContainer.RemoveCount(item, 1);
            if (subItem != null)
            {
                return subItem;
            }
        }
        return null;
	}
}
