using UnityEngine;

/// <summary>
/// The inventory's item slots. In crafting mode a primary interaction puts the item into the
/// crafting components panel instead of using or moving it.
/// </summary>
public class InventoryItemConatinerUI : ItemContainerUI
{
    public SlotUIGroup craftingComponentsUI;

    [Tooltip("Set by SetInventoryCraftingModeAction while the crafting screen is open")]
    public bool craftingMode;

    protected override void OnPrimaryInteraction(IIcon icon)
    {
        if (craftingMode && craftingComponentsUI != null)
        {
            Item item = icon as Item;

            if (item != null)
            {
                craftingComponentsUI.Add(item);
            }
        }
        else
        {
            base.OnPrimaryInteraction(icon);
        }
    }
}
