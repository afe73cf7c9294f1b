/*
 * Carries the summed crafting powers, the output container and the created root item through the
 * crafting tree.
 */
using System.Collections.Generic;
using UnityEngine;

public class CraftingTreePassObject {
    public GameObject rootItem;
    public ItemContainer itemContainer;
    public List<CraftingPower> powerList = new List<CraftingPower>();

    public int GetPower(CraftingTreeNode node) {
        return CraftingPower.GetPower(powerList, node.minimumPower.tag);
    }
}
