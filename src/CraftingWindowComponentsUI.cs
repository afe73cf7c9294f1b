/*
 * Keeps the crafting component slots consistent with the inventory. Each time the inventory
 * container reports an update, every item slot is checked, and a slot is removed when its item is
 * gone, has a stack size below one, is no longer in the inventory, or has no game object.
 */
using UnityEngine;

public class CraftingWindowComponentsUI : UniqueSlotsUIGroup
{

    public ItemContainer inventoryIC;

    protected override void Start()
    {
        base.Start();

        if (inventoryIC != null)
        {
            // Without an inventory reference, no consumption checks ever run.
            inventoryIC.updateContainerEvent += CheckForConsumedItems;
        }
    }

    void CheckForConsumedItems()
    {
        foreach (SlotUI slot in slots)
        {
            ItemSlotUI itemSlot = slot as ItemSlotUI;
            if (itemSlot)
            {
                // The null test comes first so the later tests never dereference a missing item.
                if (itemSlot.item == null)
                {
                    Remove(slot);
                }
                else if (itemSlot.item.stackSize < 1)
                {
                    Remove(slot);
                }
                else if (!inventoryIC.items.Contains(itemSlot.item))
                {
                    Remove(slot);
                }
                else if (itemSlot.item.gameObject == null)
                {
                    Remove(slot);
                }
            }
        }
    }
}
