/*
 * Holds a list of Items parented under this transform and handles adding, stack merging, removing,
 * splitting stacks and moving items to another container. Plain adds pass CanAddItem and the
 * Conditional checks first; ForceAddItem skips both checks and does the merging or parenting.
 * Transfers go to transferContainer, or to tempTransferContainer when one is set. Partial-stack
 * transfers either clone the stack or open a count dialog whose handlers unsubscribe themselves.
 * Every list or stack change ends by raising updateContainerEvent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemContainer : Conditional {

    public List<Item> items = new List<Item> ();

    public ItemContainer transferContainer;
    public Transform removeConditionsTransform;

    /// <summary>
    /// When the target container has this set, a click opens the count dialog instead of moving the
    /// whole item.
    /// </summary>
    public bool canRecievePartialStacks;

    [HideInInspector]
    public ItemContainer tempTransferContainer;

    public float priceMod = 1.0f;

    public event System.Action updateContainerEvent;

    public event System.Action<Item, ItemContainer> transferItemToContainerEvent;

    public event System.Action changeStackSizeEvent;

    public bool AddItem (Item item, out Item stackedItem) {
        stackedItem = null;

		if(item == null) {
			Debug.LogError ("tried to add null item to " + name);
			return false;
		}

        if(CanAddItem (item) == false)
            return false;

		if(!CheckConditions(item))
			return false;

        return ForceAddItem (item, out stackedItem);
    }

    public bool AddItem (Item item) {
        Item stackedItem = null;
        return AddItem (item, out stackedItem);
    }

    public bool ForceAddItem (Item item, out Item stackedItem) {

        // On a merge the out value becomes the existing stack; otherwise it stays the item passed
        // in.
        stackedItem = item;

		if(item == null) {
			Debug.LogError ("tried to add null item to " + name);
			return false;
		}

        item.NotifyOfChangedItemContainer (this);

        // A stackable item merges into the first stack with the same id. When the merge is only
        // partial, the leftover stays on the incoming item, the method returns false, and the
        // leftover is not parented here.
        if(item.isStackable) {
            Item targetItem = GetItemWithID (item.id);

            if(targetItem) {

                stackedItem = targetItem;

                OnPreAddItem (item);

                if(targetItem.CombineStacksFlexible (item)) {
                    OnAddItem (stackedItem);
                    FireUpdateEvent ();
                    return true;
                }

                else {
                    FireUpdateEvent ();
                    return false;
                }
            }
        }

        // Parenting is what lets Item.itemContainer find this container by searching ancestors.
        item.transform.parent = transform;

        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;

        OnPreAddItem (item);
        items.Add (item);

        OnAddItem (item);
        FireUpdateEvent ();
        return true;
    }

    public bool ForceAddItem (Item item) {
        Item stackedItem = null;
        return ForceAddItem (item, out stackedItem);
    }

    public bool AddItems (IEnumerable<Item> items) {
        bool allAdded = true;

        // Every item is attempted even after a failure; the result is false if any add failed.
        foreach(Item item in items) {
            if(!AddItem (item))
                allAdded = false;
        }

        return allAdded;
    }

    public virtual bool RemoveItem (Item item) {

        for(int i = 0; i < items.Count; i++) {

            // This compares GameObjects rather than using Equals, because Equals treats every item
            // with the same id as equal and could match the wrong instance.
            if(item.gameObject == items[i].gameObject) {
                items.RemoveAt (i);
                item.transform.parent = null;
                OnRemoveItem (item);
                FireUpdateEvent ();
                return true;
            }
        }

        return false;
    }

    public bool RemoveItem (Item item, int count) {

        if(item == null || !items.Contains (item))
            return false;

        if(item.isStackable) {
            // The result of ModifyStackSize is not checked, so this returns true even when count
            // exceeds the stack. When the count empties the stack, the item removes itself and is
            // destroyed.
            item.ModifyStackSize (-count);

			if(changeStackSizeEvent != null)
				changeStackSizeEvent();

            FireUpdateEvent ();
        }

        else
            RemoveItem (item);

        return true;
    }

    public bool RemoveAndDestroyItem (Item item, int count) {

        if(item == null || !items.Contains (item))
            return false;

        if(item.isStackable) {
            item.ModifyStackSize (-count);

			if(changeStackSizeEvent != null)
				changeStackSizeEvent ();
            
			FireUpdateEvent ();
        }

        else {
            RemoveItem (item);
            Destroy (item.gameObject);
        }

        return true;
    }

    public Item[] RemoveAll () {
        // Works on a copy, because RemoveItem changes the list while it is being walked.
        Item[] tmp = items.ToArray ();

        foreach(Item item in tmp) {
            RemoveItem (item);
        }

        return tmp;
    }

    public Item GetItemWithID (int id) {
        foreach(Item item in items) {
            if(item.id == id)
                return item;
        }

        return null;
    }

    public void SetAllSelectableState (bool state) {
        foreach(Item item in items) {
            item.selectable = state;
        }
    }

    public Item[] GetSelected () {
        List<Item> tmp = new List<Item> ();

        foreach(Item item in items) {
            if(item.selected)
                tmp.Add (item);
        }

        return tmp.ToArray ();
    }

    public List<CraftingItem> GetCraftingItems () {
        List<CraftingItem> tmp = new List<CraftingItem> ();

        foreach(Item item in items) {
            CraftingItem craftItem = item.GetComponent<CraftingItem> ();

            if(craftItem)
                tmp.Add (craftItem);
        }

        return tmp;
    }

    public Item GetItemWithTag (ItemTag tag) {

        foreach(Item item in items) {

            if(item.HasTag (tag)) {
                return item;
            }
        }

        return null;



    }

    /// <summary>
    /// Splits a stack: with a stack of 10, count 3 returns a new clone holding 3 and leaves 7 here;
    /// count 10 removes and returns the original; count 11 returns null. A non-stackable item is
    /// removed whole, whatever the count.
    /// </summary>
    public Item RemoveCount (Item item, int count) {

        if(!items.Contains (item))
            return null;

        if(!item.isStackable) {
            RemoveItem (item);
            return item;
        }

        if(item.stackSize > count) {

            // The clone is not added to any container or parented here.
            GameObject clone = Object.Instantiate (item.gameObject) as GameObject;

            Item cloneItem = clone.GetComponent<Item> ();

            if(cloneItem) {
                cloneItem.stackSize = count;
                item.ModifyStackSize (-count);

				if(changeStackSizeEvent != null)
					changeStackSizeEvent ();
            }

            return cloneItem;
        }

        else if(item.stackSize == count) {
            RemoveItem (item);
            return item;
        }

        return null;
    }

    /// <summary>
    /// The base class rejects only null; subclasses override this to restrict what they accept.
    /// </summary>
    public virtual bool CanAddItem (Item item) {
        if(item)
            return true;

        return false;
    }

    public ItemContainer currentTransferContainer { 

        get {

            if(tempTransferContainer)
                return tempTransferContainer;

            return transferContainer;

        }

    }

    public void HandleItemInteraction (Item item) {
        OnItemInteraction (item);
    }

    public bool TransferPartial (Item item, int count, ItemContainer container) {

        if(!container || !item || !items.Contains (item))
            return false;

        if(!item.isStackable) {
            TransferItemToContainer (item, container);
            return true;
        }

        // The clone carries the requested count; the stackSize setter clamps it to the clone's
        // maxStackSize.
        GameObject clone = Object.Instantiate (item.gameObject) as GameObject;

        Item cloneItem = clone.GetComponent<Item> ();

        if(cloneItem) {

            if(cloneItem.isStackable) {
                cloneItem.stackSize = count;

				if(changeStackSizeEvent != null)
					changeStackSizeEvent ();
            }

            Item stackedItem;
            if(container.AddItem (cloneItem, out stackedItem)) {
                RemoveItem (item, count);
                return true;
            }

            else {
                // A partial merge is taken back out of the target, so a refused transfer moves nothing.
                int merged = count - cloneItem.stackSize;

                if(merged > 0)
                    stackedItem.ModifyStackSize (-merged);

                Destroy (clone);
            }
        }

        return false;
    }

    public bool TransferPartial (Item item, int count) {
        ItemContainer container = transferContainer;

        if(tempTransferContainer)
            container = tempTransferContainer;

        return TransferPartial (item, count, container);
    }

    public bool TransferItem (Item item) {
        ItemContainer container = transferContainer;

        if(tempTransferContainer)
            container = tempTransferContainer;

        return TransferItemToContainer (item, container);
    }

	public bool TransferItemToContainer(Item item, ItemContainer container) {
		if (container && item && items.Contains (item)) {

            // Both sides are checked: the removal conditions here, evaluated on
            // removeConditionsTransform, and then the target's own conditions.
            if(removeConditionsTransform && !CheckConditions (item, removeConditionsTransform))
                return false;

            if(!container.CheckConditions (item))
                return false;


            // Boat-tagged items always go to the boat window's container, whatever container was
            // requested, yet the event still reports the requested container.
            if (item.HasTag (ItemTag.Boat)) {
				RemoveItem (item);
				BoatWindow.instance.itemContainer.AddItem(item);

				OnTransferItemToContainer (item, container);

				if (transferItemToContainerEvent != null)
					transferItemToContainerEvent (item, container);

				return true;
			}

			else if (container.CanAddItem (item)) {
				RemoveItem (item);
				// A leftover the target cannot take after a merge is returned to this container.
				if (!container.AddItem (item)) {
					ForceAddItem (item);
					return false;
				}

				OnTransferItemToContainer (item, container);

				if (transferItemToContainerEvent != null)
					transferItemToContainerEvent (item, container);

				return true;
			}
		}

		return false;
	}

    public bool TransferAllToContainer (ItemContainer container) {
        // Works on a snapshot, since each transfer removes the item from the list.
        Item[] tmp = items.ToArray ();
        bool allTransfered = true;

        foreach(Item item in tmp) {
            bool transfer = TransferItemToContainer (item, container);

            if(!transfer)
                allTransfered = false;
        }

        return allTransfered;
    }

    /// <summary>
    /// This uses transferContainer only, whereas TransferItem and TransferPartial prefer
    /// tempTransferContainer when it is set.
    /// </summary>
    public bool TransferAll () {
        return TransferAllToContainer (transferContainer);
    }

    public void DestroyAll () {
        Item[] tmp = RemoveAll ();

        foreach(Item item in tmp) {
            Destroy (item.gameObject);
        }
    }

    protected virtual void OnTransferItemToContainer (Item item, ItemContainer container) {
    }

    protected virtual void OnItemInteraction (Item item) {

        // With no transfer target, a click triggers the item's effect. With a target, the item is
        // moved, and when the move fails the effect runs only for items marked canAlwaysClick.
        if(transferContainer == null && tempTransferContainer == null) {
            item.DoClickEffect ();
        }

        else {

            if(currentTransferContainer.canRecievePartialStacks) {

                OpenTransferCountDialog (item, currentTransferContainer);

            }

            else {

                if(TransferItem (item))
                    return;

                else {
                    if(item.canAlwaysClick)
                        item.DoClickEffect ();
                }
            }
        }
    }

    /// <summary>
    /// Both handlers are subscribed here, and each handler unsubscribes both, so one dialog round
    /// leaves no subscription behind.
    /// </summary>
    protected void OpenTransferCountDialog (Item item, ItemContainer targetContainer) {
        MerchantItemInspectionUI.instance.SetButtonLabel ("Sell");
        MerchantItemInspectionUI.instance.submitEvent += OnTransferDialogOK;
        MerchantItemInspectionUI.instance.stateChangedEvent += OnTransferDialogCancel;
        MerchantItemInspectionUI.instance.Show (item);
    }

    void OnTransferDialogOK (object o, int itemCount) {
        MerchantItemInspectionUI.instance.stateChangedEvent -= OnTransferDialogCancel;
        MerchantItemInspectionUI.instance.submitEvent -= OnTransferDialogOK;

        Item item = o as Item;

        if(item) {
            // The count is moved to currentTransferContainer, with tempTransferContainer preferred
            // when set.
            TransferPartial (item, itemCount);
        }
    }

    void OnTransferDialogCancel (InspectionWindow window, bool newState) {
        // Only a closing window, a false state, counts as a cancel.
        if(newState != true) {
            MerchantItemInspectionUI.instance.stateChangedEvent -= OnTransferDialogCancel;
            MerchantItemInspectionUI.instance.submitEvent -= OnTransferDialogOK;
        }
    }

    protected virtual void OnPreAddItem (Item item) {
    }

    protected virtual void OnAddItem (Item item) {
        HandheldItem handheldItem = item.GetComponent<HandheldItem> ();

        if(handheldItem) {
            // Items stored in a container have their handheld model turned off.
            handheldItem.SetModelActivationState (false);
        }
    }

    protected virtual void OnRemoveItem (Item item) {
    }

    private void FireUpdateEvent () {
        if(updateContainerEvent != null)
            updateContainerEvent ();
    }
}
