/*
 * Creates each listed item prefab, sets its stack size and adds it to the ItemContainer that
 * RequireComponent keeps on this object.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;



[RequireComponent(typeof(ItemContainer))]
public class AddItemsToContainerAction : MonoBehaviour, IAction
{
    public ItemCount[] itemCounts;


    public void DoAction(object o)
    {
        ItemContainer itemContainer = GetComponent<ItemContainer>();
        foreach (ItemCount itemCount in itemCounts)
        {
            GameObject itemGO = Instantiate(itemCount.itemPrefab);
            Item item = itemGO.GetComponent<Item>();
            if (item)
            {
                item.stackSize = itemCount.count;
                itemContainer.AddItem(item);
            }
            else
            {
                // A prefab with no Item component is logged and its instance destroyed. The loop
                // then stops, so later entries are skipped but items already added stay in the
                // container.
                Debug.LogError(itemGO.name + " did not have item component (AddItemsToContainerAction)");
                Destroy(itemGO);
                break;
            }
        }
    }
}
