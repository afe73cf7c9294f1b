/*
 * Passes when item sits in an ActiveItemsContainer. A missing item or a missing container fails.
 */
using UnityEngine;

public class ItemEquippedCondition : Condition {
    public Item item;

    public override bool OnCheckCondition(object o)
    {
        if (item && item.currentItemContainer)
        {
            ActiveItemsContainer activeContainer = item.currentItemContainer as ActiveItemsContainer;
            if (activeContainer)
            {
                return true;
            }
        }
        return false;
    }
}
