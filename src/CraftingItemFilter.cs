/*
 * Accepts an Item only if its object carries a CraftingItem component; anything else is rejected.
 */
using UnityEngine;

public class CraftingItemFilter : Filter
{
    public override bool DoesObjectBelong(object obj)
    {
        Item item = obj as Item;

        if (item)
        {
            return item.GetComponent<CraftingItem>() != null;
        }

        return false;
    }
}
