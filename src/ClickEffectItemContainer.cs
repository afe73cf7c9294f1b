/*
 * Saved container that accepts only items with a click effect.
 */
using UnityEngine;

public class ClickEffectItemContainer : SavableItemContainer
{

    public override bool CanAddItem(Item item)
    {
        if (item.hasClickEffect)
        {
            return true;
        }

        return false;
    }
}
