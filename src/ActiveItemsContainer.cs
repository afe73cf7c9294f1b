/*
 * Holds the items the player has activated. It accepts only activatable items, and refuses
 * main-hand items while the player is in water. When an item is added, any held item that shares a
 * tag with it is transferred out, the equip sound plays and the new item is activated. A removed
 * item is deactivated. Start subscribes to swim-state changes and long interactions so that the
 * main-hand item is moved out on entering water, unless it carries the "CanHoldOnLongInteraction"
 * meta tag.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class ActiveItemsContainer : PlayerItemContainer
{

    public AudioClip equipSound;

    PlayerSwim _playerSwim;

    public override bool CanAddItem(Item item)
    {
        if (item.canActivate)
        {
            if(item.HasTag(ItemTag.MainHand) && _playerSwim.inWater)
            {
                GUIMaster.instance.AddInfoText("Can't equip that while swimming");
                return false;
            }

            return true;
        }

        return false;
    }

    protected override void Start()
    {
        base.Start();
        // CanAddItem reads _playerSwim, so it depends on this Start having run first.
        _playerSwim = Player.instance.transform.GetComponent<PlayerSwim>();
        _playerSwim.swimStateChangedEvent += OnSwimStateChange;
        PlayerWorldInteraction.longInteractEvent += UnequipMainhand;
    }

    protected override void OnPreAddItem(Item item)
    {
        // A stackable item whose id is already held just merges into that stack, so nothing is
        // swapped out, no sound plays and nothing is activated again.
        if (item.isStackable && GetItemWithID(item.id))
        {
            return;
        }

        DeactivateItemWithSameFlags(item);
        
        if (equipSound)
            SoundMaster.PlayQuick(equipSound);


        item.Activate();
    }

    protected override void OnAddItem(Item item)
    {

    }

    protected override void OnRemoveItem(Item item)
    {
        item.Deactivate();
    }

    void DeactivateItemWithSameFlags(Item item)
    {
        // Move all items to an array to avoid enumeration errors
        Item[] activeItems = items.ToArray();
        foreach (Item active in activeItems)
        {
            // Every held item sharing a tag is transferred, not only the first, so the new item
            // ends up the sole holder of its tags.
            if (active.SharesTag(item))
            {
                TransferItem(active);
            }
        }
    }

    IEnumerator LateLoad(IEnumerable<Item> itemsToAdd)
    {
        // Waits one frame, then tries this container, then the inventory's inactive container; an
        // item neither one accepts is destroyed.
        yield return null;

        foreach (Item item in itemsToAdd)
        {
            if (!AddItem(item) //Try add to self
                &&  
                !Inventory.instance.inactiveItemContainer.AddItem(item)) //Try adding to bottom inventory
            {
                Debug.LogError("Unable to add loaded item " + item.name);
                Destroy(item.gameObject);
            }
        }
    }

    void OnSwimStateChange(bool swimState)
    {
        if (swimState)
            UnequipMainhand();
    }

    void UnequipMainhand()
    {
        Item mainhand = GetItemWithTag(ItemTag.MainHand);
        if (mainhand)
        {
            // Returning here leaves the item equipped on a long interaction and also when entering
            // water.
            if (mainhand.metaTags.Contains("CanHoldOnLongInteraction"))
            {
                return;
            }
                
            TransferItem(mainhand);
        }
    }
}
