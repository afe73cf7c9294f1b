using UnityEngine;
using System.Collections.Generic;
using System;

// This is a wrapper around the active and inactive item containers.
// Use whenever you have the choice


public class Inventory : MonoBehaviour{

    /// <summary>
    /// Concrete container that MoveToActive and MoveToInactive move items into and out of; money
    /// saves go to this container.
    /// </summary>
    public InactiveItemsContainer inactiveItemContainer;
    public ItemContainer activeItemContainer;
    // Containers to search when doing a global search
    public ItemContainer[] inactiveContainers;


    // The prefab of money, used for changing amounts of money the player has
    public GameObject moneyPrefab;

    /// <summary>
    /// Set in Awake, so only the last Inventory to wake is reachable through instance.
    /// </summary>
    public static Inventory instance;

    public event Action inventoryUpdatedEvent;

    // ------------------------ PROPERTIES --------------------------

    // The central properties used for getting and setting money
    public int money
    {
        get
        {
            // Money is an ordinary stackable item with id 58, so its amount is that item's stack
            // size, and 0 when no such item is held.
            Item item = GetItemWithID(58);
            if (item)
            {
                return item.stackSize;
            }

            return 0;
        }

        set
        {
            Item moneyItem = GetItemWithID(58);
            if (moneyItem)
            {
                // Applies the difference, so setting money to 30 while holding 50 calls
                // ModifyStackSize(-20).
                moneyItem.ModifyStackSize(value - money);
                SaveMaster.Save(inactiveItemContainer);
            }
            else
            {
                // We don't have money.. but maybe we've got a reference to the money item
                if (moneyPrefab)
                {
                    // Without a money item, a new stack of the prefab is created holding the whole
                    // value and added like any picked-up item.
                    GameObject newItem = Instantiate(moneyPrefab) as GameObject;
                    Item itemComponent = newItem.GetComponent<Item>();
                    if (itemComponent)
                    {
                        if (itemComponent.isStackable)
                        {
                            itemComponent.stackSize = value;
                            AddItem(itemComponent);
                        }
                        else
                        {
                            Debug.LogError("Invalid money prefab. Must be stackable", this);
                        }


                    }
                    else
                    {
                        Debug.LogError("invalide money prefab", this);
                    }

                }
                else
                {
                    Debug.LogError("No money prefab assigned", this);

                }
            }
        }
    }

    // The list of items in the inventory
    public Item[] items
    {
        get
        {
            // Inactive containers come first and the active container last, the same order the
            // search methods use.
            List<Item> returnList = new List<Item>();
            for (int i = 0; i < inactiveContainers.Length; i++)
                returnList.AddRange(inactiveContainers[i].items);

            returnList.AddRange(activeItemContainer.items);

            return returnList.ToArray();
        }
    }

    // ----------------------- MONOBEHAVIOUR ------------------------------

    void Awake()
    {
        instance = this;
    }

    // ---------------------- INTERFACE ---------------------------------

    // Adds an item to the inventory
    public bool AddItem(Item newItem)
    {
        // Every item passed in is flagged as highlighted, whether or not it ends up being stored.
        newItem.highlighted = true;

        if (newItem.isStackable)
        {
            // if we already have the item, then we can add it to a stack
            // else if we can find a stack to add to add to active, then do that
            // else if we can find a stack to add to inactive, then do that
            // else assign it to a new stack
            foreach (ItemContainer c in inactiveContainers)
            {
                // Each inactive container that already holds this id is offered the item, and the
                // method returns after a successful add.
                if (c.GetItemWithID(newItem.id))
                {
                    NotifyInventoryChangeObservers();

                    if(c.AddItem(newItem)) { c.GetItemWithID(newItem.id).highlighted = true; return true; }
                
                
                }
            }

            if (activeItemContainer.GetItemWithID(newItem.id))
            {
                NotifyInventoryChangeObservers();

                // The active container is tried only for stackables whose id it already holds, and
                // its result is returned without trying inactive containers.
                return activeItemContainer.AddItem(newItem);
            }
        }

        // Non-stackables, and stackables with no matching stack, go to the first inactive
        // container that accepts them.
        foreach (ItemContainer c in inactiveContainers)
        {
            if (c.AddItem(newItem))
            {
                NotifyInventoryChangeObservers();

                return true;
            }
        }

        // we reach here if all available inactive containers are full
        return false;
    }

    public bool AddItems(IEnumerable<Item> items)
    {
        bool success = true;
        foreach (Item i in items)
        {
            // Keeps adding the rest after a failure, so the result says only whether every item
            // was added.
            if (!AddItem(i))
            {
                success = false;
            }
        }
        return success;
    }

    public bool AddItem(ItemCount itemCount)
    {
        // Reads the prefab's own component only to learn stackability; nothing is instantiated
        // when an existing stack can grow.
        Item asItem = itemCount.itemPrefab.GetComponent<Item>();

        // check if we have the object type already, and can add to it
        Item itemInInventory = GetItemByPrefab(itemCount.itemPrefab);
        if (asItem.isStackable && itemInInventory )
        {
            itemInInventory.ModifyStackSize(itemCount.count);
            return true;
        }


        // If not, and the item wasn't in our inventory
        // Instantiate a copy and add it
        GameObject itemGO = Instantiate(itemCount.itemPrefab) as GameObject;
        // A fresh instance is made, and a non-stackable gets a stack size of 1 whatever count was
        // requested.
        asItem = itemGO.GetComponent<Item>();
       
        if (asItem.isStackable)
        {
            asItem.stackSize = itemCount.count;
        }
        else
        {
            asItem.stackSize = 1;
        }

        return AddItem(asItem);
    }

    public bool AddItems(IEnumerable<ItemCount> items)
    {
        bool success = true;
        foreach (ItemCount i in items )
        {
            if (!AddItem(i))
            {
                success = false;
            }
        }
        return success;
    }

    // Removes an item from the inventory (non destructive)
    // Returns whether or not the remove was successful
    public bool RemoveItem(Item item)
    {
        // Removal stops at the first container that accepts it, searching inactive containers
        // before the active one.
        foreach (ItemContainer c in inactiveContainers)
        {
            if (c.RemoveItem(item))
            {
                NotifyInventoryChangeObservers();
                return true;
            }
        }
        if (activeItemContainer.RemoveItem(item))
        {
            NotifyInventoryChangeObservers();

            return true;
        }

        return false;
    }

    public bool RemoveItem(Item item, int count)
    {
        foreach (ItemContainer c in inactiveContainers)
        {
            if (c.RemoveItem(item, count))
            {
                NotifyInventoryChangeObservers();

                return true;
            }
        }
        if (activeItemContainer.RemoveItem(item, count))
        {
            NotifyInventoryChangeObservers();

            return true;
        }

        return false;
    }

    public bool RemoveItems(IEnumerable<ItemCount> items)
    {
        bool success = true;
        foreach (ItemCount i in items)
        {
            Item item = GetItemByPrefab(i.itemPrefab);
            if (item)
            {
                // The result of the counted removal is ignored; success goes false only when no
                // matching item is found.
                RemoveItem(item, i.count);
            }
            else
            {
                success = false;
            }
        }

        return success;

    }


    // Removes an item from the inventory and destroys it
    // Returns whether or not the destroy was successful
    // If you pass in a count with a stackable item, it will remove
    // however many from the stack.
    public bool DestroyItem(Item item, int count)
    {
        // Do special thing with stack
        if (item.isStackable)
        {
            // Stackables are only reduced by count and their object is not destroyed here.
            return RemoveItem(item, count);
        }
        else 
        {
            if (RemoveItem(item))
            {
                // The object is destroyed only after it has left a container, so no container
                // keeps a reference to it.
                Destroy(item.gameObject);
                return true;
            }


        }
      

        return false;
    }

    // returns true if every object could be destroyed
    public bool DestroyItems(ItemCount[] itemCounts)
    {
        // Every entry is checked before anything is destroyed, so a missing or short item leaves
        // the inventory unchanged.
        Item[] itemsToDelete = new Item[itemCounts.Length];
        // find all items first
        for (int i = 0; i < itemCounts.Length; i++)
        {
            Item item = GetItemByPrefab(itemCounts[i].itemPrefab);
            if (item && item.stackSize >= itemCounts[i].count)
                itemsToDelete[i] = item;
            else
            {
                print("FAILED TO DESTROY ITEM");
                return false;
            }
        }

        // then delete

        for (int i = 0; i < itemCounts.Length; i++)
        {
            DestroyItem(itemsToDelete[i], itemCounts[i].count);
        }

        return true;
    }

    // Checks if an item is in the inventory or not
    public bool ContainsItem(Item item)
    {
        foreach (ItemContainer c in inactiveContainers)
        {
            if (c.items.Contains(item))
                return true;
        }

        if  (activeItemContainer.items.Contains(item))
            return true;

        return false;
    }

    public void MoveToActive(Item item)
    {
        if( ! item.canActivate)
        {
            return;
        }

        // Removal is from the concrete inactive container, even when the item is held in another
        // of the inactive containers.
        inactiveItemContainer.RemoveItem(item);
        // Items sharing a tag with the new one are cleared first, so the active container holds no
        // two items with the same tag.
        DeactivateItemWithSameFlags(item);
        activeItemContainer.AddItem(item);
        item.Activate();

        NotifyInventoryChangeObservers();
    }

    private void DeactivateItemWithSameFlags(Item item)
    {
        // Active items can't have duplicate flags
        // If we have an item with the flag already, send it back to inactive container
        Item[] activeItems = activeItemContainer.items.ToArray();
        // Iterates over a copy because MoveToInactive changes the active list; only the first
        // clash is moved.
        foreach(Item active in activeItems)
        {
            if(active.SharesTag(item))
            {
                MoveToInactive(active) ;
                break;
            }
        }
    }

    public void MoveToInactive(Item item)
    {
        activeItemContainer.RemoveItem(item);
        inactiveItemContainer.AddItem(item);
        item.Deactivate();

        NotifyInventoryChangeObservers();
    }

    public void ToggleItemActivation(Item item)
    {
        // if it's an active item, move it to inactive
        if (item.isActive)
        {
            MoveToInactive(item);
        }
        // else move it to active
        else
        {
            MoveToActive(item);
        }
    }

    // Used in selling items i guess
    public void SetAllSelectableState(bool state)
    {
        inactiveItemContainer.SetAllSelectableState(state);
    }

    public Item[] GetSelectedItems()
    {
        return inactiveItemContainer.GetSelected();
    }


    // Returns the item with the selected id. Works on all containers. Use this method when you can to get an instance over using the method on items individually
    // Unity's null checking does some weird things, and a simple if (Item) does not suffice. Use Object.Equal(object, Null)
    public Item GetItemWithID(int id)
    {
        Item result;
        foreach(ItemContainer c in inactiveContainers)
        {
            result = c.GetItemWithID(id);
            // Unity's overloaded bool test also treats destroyed objects as missing.
            if (result)
            {
                return result;
            }
            
        }

        result = activeItemContainer.GetItemWithID(id);
        if (result)
        {
            return result;
        }

        // we reach here if the item was not found. Use comparer to determine if something went wrong.
        return null;
    }

    // Returns an instance of the item in the inventory. 
    // Works on all containers. Use this method when you can to get an instance over using the method on items individually
    // Unity's null checking does some weird things, and a simple if (Item) does not suffice. Use Object.Equal(object, Null) to dermine if an Item was returned
    public Item GetItemByPrefab(GameObject prefab)
    {
        // The prefab's own Item supplies only the id; the returned item is the held instance with
        // that id.
        Item result = prefab.GetComponent<Item>();
        if (result)
        {
            int id = result.id;
            return GetItemWithID(id);
        }

        return null;
    }
    
    // MemoryGetters. Just a bad up front solution to store our inventoryContainers.
    public ItemContainer GetActiveItemContainer()
    {
        return activeItemContainer;
    }

    public ItemContainer GetInactiveItemContainer()
    {
        return inactiveItemContainer;
    }

    // Sets the temp transfer container for all the inactive containers
    // Call this with null to reset transfer containers
    public void SetTempTransferContainer(ItemContainer target)
    {
        foreach(ItemContainer c in inactiveContainers)
        {
            c.tempTransferContainer = target;
        }
    }

    // Utility functions for things such as returning lists of items from an array of itemCounts
    public List<Item> GetItems(IEnumerable<ItemCount> itemCounts)
    {
        // This is a little messy, but it's really just a bunch of null checkss
        List<Item> result = new List<Item>();

        foreach(ItemCount i in itemCounts)
        {
            Item item = GetItemByPrefab(i.itemPrefab);
            if (item)
            {
                // One short or missing entry makes the whole result null rather than a partial
                // list.
                if (item.stackSize < i.count)
                {
                    return null;
                }

                result.Add(item);
            }
            else
            {
                return null;
            }
        }

        return result;
    }

    public bool HasItems(IEnumerable<ItemCount> itemCounts)
    {
        if(GetItems(itemCounts) == null)
            return false;

        return true;
    }

    public bool HasItemAnywhere(Item item)
    {
        // Also counts boats stored elsewhere, matched by id.
        return instance.ContainsItem(item) || BoatMaster.instance.IsItemStoredOnBoat(item.id);
    }

    public bool HasItem(ItemCount itemCount)
    {
        Item item = GetItemByPrefab(itemCount.itemPrefab);
        if (item)
        {
            // For non-stackables, holding one is enough whatever the count asks for.
            if ( item.isStackable && item.stackSize < itemCount.count)
            {
                return false;
            }

            return true;
        }

        return false;
    }



    // --------------------- UTILITY METHODS ----------------------






    // Sends a notification off to all Observers
    private void NotifyInventoryChangeObservers()
    {
        // Checking for null avoids an exception when no one has subscribed.
        if(inventoryUpdatedEvent != null)
            inventoryUpdatedEvent();
    }
}
