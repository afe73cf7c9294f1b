/*
 * Saved container that accepts only items carrying a CraftingItem component; all others are
 * rejected.
 */
using UnityEngine;

public class CraftingComponentItemContainer : SavableItemContainer {

    public override bool CanAddItem(Item item)
    {
        CraftingItem cItem = item.GetComponent<CraftingItem>();
        if (cItem)
        {
            return true;
        }

        return false;
    }
}
