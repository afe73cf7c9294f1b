/*
 * Subscribes to the inventory singleton in Start and sparks with no data on each update.
 */
using UnityEngine;

public class SparkActionOnInventoryUpdate : ActionSparker
{
    protected override void Start()
    {
        base.Start();
        Inventory.instance.inventoryUpdatedEvent += OnInventoryUpdatedEvent;
    }


    void OnInventoryUpdatedEvent()
    {
        SparkAction();
    }
}
