/*
 * Saved container that accepts only items that can be activated.
 */
using UnityEngine;

public class EquipableItemContainer : SavableItemContainer {

    public override bool CanAddItem(Item item)
    {
        if (item.canActivate)
        {
            return true;
        }


        return false;
    }
}
