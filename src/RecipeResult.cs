/*
 * Produces the crafted items when its power threshold passes. If a Lootable is present, it adds
 * every generated item. Otherwise it instantiates a prefab, plus any additional prefabs, into the
 * pass object's container.
 */
using System;

using UnityEngine;

// Type 3 Node
public class RecipeResult : CraftingTreeNode {
    public GameObject itemPrefab;
    public int stackSize = 1;
    public GameObject[] additionalItemPrefabs;
    public event Action<Item> itemCraftedEvent;

    // Checks all components to ensure it can pass on the message
    // Returns false if the power of the passed in component does not meet the minimum power requirements
    // Returns false if additionalBranchController has a greater minimum
    public override bool OnSufficientPower(CraftingTreePassObject passObject) {
        // The base check covers the better-sibling rule; power itself has already been checked by
        // CheckPower.
        if (!base.OnSufficientPower(passObject)) // No power? Gtfo
            return false;

        var lootable = GetComponent<Lootable>();
        if (lootable) {
            var items = lootable.GenerateLootArray();
            // Empty loot falls through to false. With loot, the first item becomes the root item,
            // and the result is true even when there is no container to add to.
            if (items.Length > 0) {
                passObject.rootItem = items[0].gameObject;
                if (passObject.itemContainer != null) {
                    foreach (var item in items) {
                        if (itemCraftedEvent != null)
                            itemCraftedEvent(item);

                        ShowInfoText(item);
                        passObject.itemContainer.AddItem(item);
                    }
                }
                return true;
            }
        }
        else {
            // The instance is created before the container is checked, so it is destroyed again
            // when there is no container or no Item component.
            passObject.rootItem = Instantiate(GetItemPrefab());
            Item itemComponent = passObject.rootItem.GetComponent<Item>();
            if (itemComponent)
                itemComponent.stackSize = stackSize;

            if (passObject.itemContainer && itemComponent) {
                if (itemCraftedEvent != null)
                    itemCraftedEvent(itemComponent);
                ShowInfoText(itemComponent);
                passObject.itemContainer.AddItem(itemComponent);
                foreach (GameObject itemPrefab in additionalItemPrefabs) {
                    var additionalItemGameObject = Instantiate(itemPrefab);
                    if (additionalItemGameObject) {
                        var additionalItemComponent = additionalItemGameObject.GetComponent<Item>();
                        if (additionalItemComponent) {
                            if (itemCraftedEvent != null)
                                itemCraftedEvent(additionalItemComponent);
                            passObject.itemContainer.AddItem(additionalItemComponent);
                            ShowInfoText(additionalItemComponent);
                        }
                    }
                }
                return true;
            }
            else
                Destroy(passObject.rootItem);
        }

        return false;
    }

    /// <summary>
    /// Subclasses can supply a different prefab for each craft.
    /// </summary>
    protected virtual GameObject GetItemPrefab() {
        return itemPrefab;
    }

    private void ShowInfoText(Item item) {
        // For example, this shows "3 Rope crafted" for a stack of 3 and "Rope crafted" for a
        // single item.
        if (item.stackSize > 1)
            GUIMaster.ShowInfoText(item.stackSize + " " + item.title + " crafted");
        else
            GUIMaster.ShowInfoText(item.title + " crafted");
    }
}
