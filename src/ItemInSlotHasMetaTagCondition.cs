/*
 * Looks up the item in the active container tagged itemSlot and passes when it has metaTag. An
 * empty slot counts as lacking the tag, and not inverts.
 */
using UnityEngine;

public class ItemInSlotHasMetaTagCondition : Condition {
    public ItemTag itemSlot;
    public string metaTag;
    public bool not;

    public override bool OnCheckCondition(object o)
    {
        Item slotItem = Inventory.instance.activeItemContainer.GetItemWithTag(itemSlot);
        if (slotItem && slotItem.metaTags.Contains(metaTag))
        {
            return !not;
        }
        return not;
    }
}
