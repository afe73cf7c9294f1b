/*
 * Fills an item container with random loot. Each loot group must pass a chance roll and then draws
 * count items by weight from its eligible entries; loot from child Lootables and ILootGenerators
 * can be merged in. GenerateLoot adds the items only when the conditions hold, then raises
 * lootGeneratedEvent and can run the object's IAction components. Random values come from
 * UnityEngine.Random or, with positionBasedLoot, from an iterator built from the object's virtual
 * position.
 */
using UnityEngine;
using System.Collections.Generic;

public class Lootable : Conditional
{
    public ItemContainer itemContainer;
    public List<LootGroup> lootGroups = new List<LootGroup>(); 
    public bool positionBasedLoot, generateOnStart, runActionsOnLootGen, addChildLootables, addChildLootGenerators;
    /// <summary>
    /// Created in Start only when positionBasedLoot is set, and GetRandomValue reads it only in
    /// that case.
    /// </summary>
    RandomLibraryIterator rnd;

    public event System.Action lootGeneratedEvent;

    public virtual void GenerateLoot()
    {
        if (CheckConditions())
        {
            Item[] itemsToAdd = GenerateLootArray();

            for (int i = 0; i < itemsToAdd.Length; i++)
            {
                itemContainer.AddItem(itemsToAdd[i]);
            }

            if (lootGeneratedEvent != null)
            {
                lootGeneratedEvent();
            }

            if (runActionsOnLootGen)
            {
                // Each action is run with a null argument.
                IAction[] actions = gameObject.GetInterfaces<IAction>();

                foreach (IAction action in actions)
                {
                    action.DoAction(null);
                }
            }
        }
    }

    public Item[] GenerateLootArray()
    {
        List<Item> lootItems = new List<Item>();

        foreach (LootGroup lootGroup in lootGroups)
        {
            // The group's chance is compared with a draw from 0 to 1, so a chance of 0.25 passes
            // when the draw is under 0.25, and a chance of 0 never passes.
            if (lootGroup.chance > GetRandomValue(0, 1))
            {
                Item[] newItems = GetItemFromLootGroup(lootGroup);
                lootItems.AddRange(newItems);
            }
        }

        if (addChildLootables)
        {
            Lootable[] childLootables = gameObject.GetComponentsInChildren<Lootable>();

            foreach (Lootable loot in childLootables)
            {
                // GetComponentsInChildren also returns this component, so it is skipped to avoid
                // generating into itself; each child checks its own conditions and uses its own
                // random source.
                if (loot != this && loot.CheckConditions())
                {
                    lootItems.AddRange(loot.GenerateLootArray());
                }
            }
        }

        if (addChildLootGenerators)
        {
            ILootGenerator[] lootGenerators = gameObject.GetInterfacesInChildren<ILootGenerator>();

            foreach (ILootGenerator gen in lootGenerators)
            {
                if (gen != this)
                {
                    Item[] newItems = gen.GenerateLoot();
                    lootItems.AddRange(newItems);
                }
            }
        }

        return lootItems.ToArray();
    }

    public Item[] GetItemFromLootGroup(LootGroup lootGroup)
    {
        List<Item> lootItems = new List<Item>();

        for (int i = 0; i < lootGroup.count; i++)
        {
            // Rebuilt for every draw, so the uniqueness test sees the current inventory and boat
            // contents each time.
            WeightedSelector<LootItem> itemSelector = new WeightedSelector<LootItem>();

            foreach (LootItem lootItem in lootGroup.items)
            {
                if (lootItem.prefab)
                {
                    Item item = lootItem.prefab.GetComponent<Item>();

                    if (item)
                    {
                        // Unique items are left out while the player holds one in the inventory or
                        // on the boat, and entries with no prefab or no Item component are left
                        // out as well.
                        if (!item.unique || (item.unique && !Inventory.instance.ContainsItem(item) && !BoatMaster.instance.IsItemStoredOnBoat(item.id)))
                        {
                            itemSelector.Add(lootItem, lootItem.chance);
                        }
                    }
                }
            }

            // The draw spans the total weight of the eligible entries; with chances of 3 and 1 it
            // is taken from 0 to 4. A null selection adds no item for this draw.
            float randomValue = GetRandomValue(0, itemSelector.GetTotalWeight());
            LootItem newLoot = itemSelector.Select(randomValue);

            if (newLoot != null)
            {
                lootItems.Add(GenerateLootItem(newLoot));
            }
        }

        return lootItems.ToArray();
    }

    Item GenerateLootItem(LootItem lootItem)
    {
        GameObject newItemObject = Instantiate(lootItem.prefab) as GameObject;
        Item item = newItemObject.GetComponent<Item>();

        if (item.isStackable)
        {
            // Stackable items get a random size rounded to the nearest integer, so min 2, max 5
            // and a draw of 3.6 give 4; other items keep the prefab's stack size.
            item.stackSize = Mathf.RoundToInt(GetRandomValue(lootItem.minStackSize, lootItem.maxStackSize));
        }

        return item;
    }

    protected override void Start()
    {
        if (itemContainer == null)
        {
            itemContainer = GetComponentInChildren<ItemContainer>();
        }

        // Must come before generateOnStart below, because generation reads rnd when
        // positionBasedLoot is set.
        if (positionBasedLoot)
        {
            Vector3 virtualPosition = transform.GetVirtualPosition();
            rnd = new RandomLibraryIterator(virtualPosition.x, virtualPosition.z);
        }

        if (generateOnStart)
        {
            GenerateLoot();
        }
    }

    protected virtual float GetRandomValue(float min, float max)
    {
        if (positionBasedLoot)
        {
            return rnd.NextRange(min, max);
        }

        return Random.Range(min, max);
    }
}

[System.Serializable]
public class LootItem
{
    public GameObject prefab;
    /// <summary>
    /// Weight of this entry within its group's draw, not an independent chance.
    /// </summary>
    public float chance = 1;
    public int minStackSize = 1;
    public int maxStackSize = 1;
}

[System.Serializable]
public class LootGroup
{
    public List<LootItem> items;
    /// <summary>
    /// Chance that the group contributes at all; count is the number of weighted draws that follow.
    /// </summary>
    public float chance = 1;
    public int count = 1;

    public float itemWeightSum
    {
        get
        {
            float weightSum = 0;

            foreach (LootItem item in items)
            {
                weightSum += item.chance;
            }

            return weightSum;
        }
    }
}
