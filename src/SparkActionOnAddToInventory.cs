/*
 * Sparks actions when this object's Item moves into the player's inventory, handling the item's
 * container-change event.
 */
using UnityEngine;

[RequireComponent(typeof(Item))]
public class SparkActionOnAddToInventory : ActionSparker
{
    protected override void Start()
    {
        base.Start();
        GetComponent<Item>().changedItemContainersEvent += OnChangeItemContainers;
    }

    void OnChangeItemContainers(Item item, ItemContainer container)
    {
        // Only the two inventory containers count. Moves into any other container are ignored.
        if(container == Inventory.instance.inactiveItemContainer ||
            container == Inventory.instance.activeItemContainer)
        {
            SparkAction();
        }
    }
}
