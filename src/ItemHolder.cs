using UnityEngine;
using System;

[RequireComponent(typeof(WorldInteractable))]
public abstract class ItemHolder : Conditional, ISaveData 
{
	public Transform itemPosition;

    public void OnInteract()
    {
        if (_placedItem != null)
        {
            //check to see if the item is also an IActivatableModel (like BoatItem) and if so, ask it to deactivate itself
            IActivatableModel activatableModel = _placedItem.gameObject.GetInterface<IActivatableModel>();
            if (activatableModel != null) { activatableModel.SetModelActivationState(false); }
            GiveItemToPlayer(_placedItem);
            // Cleared after GiveItemToPlayer, so the handoff still sees the placed item.
            _placedItem = null;
            // Ancestors are told of every change, both when an item is placed and when it is
            // removed.
            NotifyUpgradableOfChange();
        }
        else
        {
            //the player can now either change her mind, or unlock one of the constraints. Therefore we need to check if they can give us an item every single interaction
            Item fromPlayer = GetItemFromPlayer();
            if (fromPlayer)
            {
                AddItem(fromPlayer);
            }
        }
    }

    public object GetSaveData()
    {
        if (_placedItem)
        {
            //we need an intermediary class for all cases which _placedItem is saved to the save
            //this is because we need the itemID, then the load needs to instantiate the object, which will already do the default calls for the description name blah blah
            //and then it will load "over" the object with the actual data AFTER the instantiation code has run
            ItemHolderSavedData savedData = new ItemHolderSavedData();
            savedData.itemID = _placedItem.id;
            //the stacksize is important in case an item probably won't be stackable, but will still use its stacksize as its counter for crafting or the like
            savedData.stackSize = _placedItem.stackSize;
            
            //we are saving the object to the ItemHolderSavedData, because if we directly save the item it will have the same problem as saving an item directly normally
            //it will be instantiated as a prefab rather than an instance of the prefab, so that must be handled by ISaveData.
            ISaveData itemSave = _placedItem.gameObject.GetInterface<ISaveData>();
            if (itemSave != null)
            {
                // Null when the item has no ISaveData. The load then keeps the prefab defaults.
                savedData.data = itemSave.GetSaveData();
            }
            return savedData;
        }
        else
        {
            return null;
        }
    }
    
    public void LoadSaveData(object data)
    {
        if (data is ItemHolderSavedData)
        {
            ItemHolderSavedData savedData = data as ItemHolderSavedData;
            GameObject referenceObject = SaveMaster.instance.itemReferenceTable.GetPrefab(savedData.itemID);
            if (referenceObject == null) { return; }
            // The prefab is instantiated first so its own setup runs before the saved values are
            // laid over it.
            GameObject itemObject = GameObject.Instantiate(referenceObject) as GameObject;
            Item item = itemObject.GetComponent<Item>();
            //it will basically instantiate, do all the overriding in case data returns null, then handle the data request in the case that it is not null, and sets up a very similar save object so it could again save itself correctly.
            if (item)
            {
                ISaveData itemSave = item.gameObject.GetInterface<ISaveData>();
                // Set before LoadSaveData, so item data that holds its own stack count can
                // override it.
                item.stackSize = savedData.stackSize;
                if (savedData.data != null && itemSave != null)
                {
                    itemSave.LoadSaveData(savedData.data);
                }
                AddItem(item);
            }
            else
            {
                // The clone is destroyed when the prefab has no Item, so no stray object is left
                // behind.
                Destroy(itemObject);
                //handling the case where the item was deleted or changed for some reason and now does not exit.
            }
        }
    }
    [Serializable]
    public class ItemHolderSavedData
    {
        public int itemID;
        public int stackSize;
        public object data;
    }

    private Item _placedItem;
    /// <summary>
    /// True while an item sits in the holder.
    /// </summary>
    public bool itemPlaced { get { return _placedItem != null; } }
    protected abstract Item GetItemFromPlayer();

    protected override void Start()
    {
        base.Start();
        ObjectUpgrade parentObjectUpgrade = transform.GetComponentInAncestors<ObjectUpgrade>();
        if (parentObjectUpgrade)
        {
            // Removing the parent upgrade hands the placed item back first, so it is not lost with
            // the upgrade.
            parentObjectUpgrade.beforeUpgradeRemovedEvent += OnUpgradeRemoved;
        }
        GetComponent<WorldInteractable>().interactEvent += OnInteract;
    }

    protected virtual void OnUpgradeRemoved()
    {
        if (_placedItem != null)
        {
            // With an item present, OnInteract always takes the give-back branch.
            OnInteract();
        }
    }

        //do not derive.
    private void AddItem(Item item)
    {
        // Deactivation mirrors this. An IActivatableModel is switched on when placed and off when
        // given back.
        if (item == null) { return; }
        _placedItem = item;
        // Parenting comes before positioning, because PositionItemModel sets local coordinates.
        item.transform.parent = itemPosition;
        PositionItemModel(item.transform);
        //check to see if the item is also an IActivatableModel (like BoatItem) and if so, ask it to activate itself.
        IActivatableModel activatableModel = item.gameObject.GetInterface<IActivatableModel>();
        if (activatableModel != null) { activatableModel.SetModelActivationState(true); }
        NotifyUpgradableOfChange();
    }

    protected virtual void PositionItemModel(Transform t)
    {
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
    }

    void NotifyUpgradableOfChange()
    {
        UpgradableObject upgradable = transform.GetComponentInAncestors<UpgradableObject>();
        if (upgradable)
        {
            upgradable.NotifyOfUpgradeChange();
        }
    }
	protected virtual void GiveItemToPlayer(Item item)
	{
		Inventory.instance.AddItem(item);
	}
}
