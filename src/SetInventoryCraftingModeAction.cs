/*
 * Sets the crafting mode flag on an inventory container UI, if one is assigned.
 */
using UnityEngine;

public class SetInventoryCraftingModeAction : MonoBehaviour, IAction
{
    public InventoryItemConatinerUI inventoryItemContainerUI;
    public bool val;

    public void DoAction(object o)
    {
        if(inventoryItemContainerUI != null)
        {
            inventoryItemContainerUI.craftingMode = val;
        }
    }
}
