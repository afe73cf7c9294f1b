/*
 * Defines an inventory item: its identity, display data, stack count, activation state, hotkey
 * binding, container membership, price and save data. Stack changes and activation go through
 * property setters and methods that notify listeners through events, Observers and Unity messages.
 * Equality and hashing use only id, so two instances of the same kind of item compare equal, which
 * affects every List.Contains and dictionary lookup that involves items. Saving and loading run
 * the item's own handlers first and then any ISavableData found on the childSaveData objects, and
 * each child's failure is logged without stopping the rest.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using Debug = UnityEngine.Debug;

public class Item : MonoBehaviour, IIntID, IItem, ISavableData, ISaveDataEvent, ITitle, IIcon, IDescription
{
    public int id;

    public Texture icon;
    Texture IIcon.icon { get { return icon; } }
    public int price = 1;
    public string title;
    string ITitle.title { get { return title; } }

    public string flareText;

    /// <summary>
    /// A value of 0 or less makes the item non-stackable; see isStackable.
    /// </summary>
    public int maxStackSize;

    [HideInInspector]
    public bool inInventory = false;
    [HideInInspector]
    private InputCommand _hotkeyInput = InputCommand.none;

    public bool canActivate = false;
    public bool hasClickEffect = false;
    public bool canAlwaysClick = false;
    public List<ItemTag> tags = new List<ItemTag>();
    public List<string> metaTags = new List<string>();

    public ItemRarity rarity;
    public bool unsellable;

    public bool unique = false;

    public bool highlighted;

    private bool _selected = false;
    public bool selectable { get { return _selectable; } set { _selectable = value; } }
    private bool _selectable = false;

    public bool selected { get { return _selected; } set { _selected = value; } }

    public System.Action<SaveData> getSaveDataEvent;
    System.Action<SaveData> ISaveDataEvent.getSaveDataEvent { get { return getSaveDataEvent; } set { getSaveDataEvent = value; } }

    public System.Action<SaveData> loadSaveDataEvent;
    System.Action<SaveData> ISaveDataEvent.loadSaveDataEvent { get { return loadSaveDataEvent; } set { loadSaveDataEvent = value; } }

    public Observer onActivate = new Observer();
    public Observer onDeactivate = new Observer();

    public event System.Action<Item, ItemContainer> changedItemContainersEvent;

    public event System.Action<Item, int> stackCountChangeEvent;

    public event System.Action<bool, Item> activationStateChangedEvent;

    public event System.Action<InputCommand> hotButtonChangeEvent;

    public event System.Action<Item> destroyEvent;

    public GameObject[] childSaveData;

    private bool _isActive = false;

    private int _stackSize = 1;
    public bool isStackable { get { return maxStackSize > 0 ? true : false; } }
    public int stackSize
    {
        set
        {
            // Non-stackable items ignore writes, and their getter always reports 1.
            if(!isStackable)
                return;

            // The branches are exclusive: a negative value becomes 0 in its own branch, so only an
            // exact 0 reaches Destroy. In both cases the stored value is 0 and listeners are still
            // told.
            if(value > maxStackSize)
                value = maxStackSize;

            else if(value < 0)
                value = 0;

            else if(value == 0)
                Destroy(gameObject);

            _stackSize = value;

            if(stackCountChangeEvent != null)
                stackCountChangeEvent(this, _stackSize);
        }
        get
        {
            if(!isStackable)
                return 1;

            return _stackSize;
        }
    }

    public bool isActive
    {
        set
        {
            // Activation needs canActivate, but deactivation does not. Writing the current value
            // does nothing, so listeners hear only real changes, in this order: Observer, then
            // event, then the message to children.
            if(value == true && canActivate == true && value != _isActive)
            {
                _isActive = true;
                onActivate.Notify();

                if(activationStateChangedEvent != null)
                    activationStateChangedEvent(true, this);

                BroadcastMessage("OnActivateItem", SendMessageOptions.DontRequireReceiver);
            }

            else if(value == false && value != _isActive)
            {
                _isActive = false;
                onDeactivate.Notify();

                if(activationStateChangedEvent != null)
                    activationStateChangedEvent(false, this);

                BroadcastMessage("OnDeactivateItem", SendMessageOptions.DontRequireReceiver);
            }
        }
        get
        {
            return _isActive;
        }
    }

    private int _hotButtonNumber = -1;
    public int hotButtonNumber {
        set {
            if(value != _hotButtonNumber) {
                _hotButtonNumber = value;
            }
        }
        get {
            return _hotButtonNumber;
        }
    }

    /// <summary>
    /// Walks up the ancestors for a container and returns it only if that container's list holds
    /// this item. Unlike currentItemContainer, it is not cached.
    /// </summary>
    public ItemContainer itemContainer {
        get {
            ItemContainer itemContainer = transform.GetComponentInAncestors<ItemContainer> ();

            if(itemContainer)
                if(itemContainer.items.Contains (this))
                    return itemContainer;

            return null;
        }
    }

    private IDescription[] attachedDescribables;
    private string fullDescription;

    public string description {
        get {
            // The text is the flare line followed by the descriptions of the other IDescription
            // components on the item, skipping the item itself, Effects and HitMessageModifiers.
            // For example, flare "Old" plus one "Sharp" component gives "Old\nSharp\n".
            IDescription[] describables = gameObject.GetInterfacesInChildren<IDescription> (this);
            string fullDescription = string.Empty;

            if(flareText != string.Empty)
                fullDescription += flareText + "\n";

            string descriptionsString = string.Empty;

            foreach(IDescription describable in describables) {

                if(describable == this)
                    continue;

                if(describable as Effect)
                    continue;

                if(describable as HitMessageModifier)
                    continue;

                if(describable.description != null)
                    descriptionsString += describable.description;

            }

            if(descriptionsString != string.Empty)
                fullDescription += descriptionsString + "\n";

            return fullDescription;
        }
    }

    public void Interact ()
    {
        // Only a container on the direct parent handles the click; the itemContainer property
        // searches every ancestor instead.
        if(transform.parent) {
            ItemContainer itemContainer = transform.parent.GetComponent<ItemContainer> ();

            if(itemContainer)
                itemContainer.HandleItemInteraction (this);
        }
    }

    public void Activate () {
        isActive = true;
    }

    public void Deactivate () {
        isActive = false;
    }

    public void ToggleActivation () {
        // This goes through the isActive setter, so an item that cannot activate stays inactive.
        isActive = (isActive) ? false : true;
    }

    public void DoClickEffect () {
        SendMessage ("OnClickEffect", SendMessageOptions.DontRequireReceiver);
    }

    public void Select (bool state) {
        selected = state;
    }

    public void ToggleSelected () {
        if(selected)
            Select (false);
        else
            Select (true);
    }

    //Returns false if the new stack size would be out of range
    public bool ModifyStackSize (int value) {

        // The raw field is used, so the change applies even to items whose stackSize getter
        // reports 1. For example, with maxStackSize 20 and a stack of 5, a value of -5 gives 0,
        // which removes and destroys the item and still stores 0 and fires the event; a value of
        // -6 returns false and changes nothing.
        int tmp = value + _stackSize;

        if(tmp > maxStackSize)
            return false;

        if(tmp < 0)
            return false;

        else if(tmp == 0) {
            if(itemContainer)
                itemContainer.RemoveItem (this);

            Destroy (this.gameObject);
        }

        _stackSize = tmp;

        if(stackCountChangeEvent != null)
            stackCountChangeEvent (this, _stackSize);

        return true;
    }

    /// <summary>
    /// With maxStackSize 20, this stack at 15 and the incoming stack at 10, the total is 25. Five
    /// are moved across, leaving 20 and 5, and the method returns false. When everything fits, the
    /// incoming stack drops to 0, which makes ModifyStackSize remove and destroy it.
    /// </summary>
    public bool CombineStacksFlexible (Item item) {
        if(item.id != id)
            return false;

        int tmp = item.stackSize + stackSize;

        if(tmp > maxStackSize) {
            int owedCount = maxStackSize - stackSize;

            if(!item.ModifyStackSize (-owedCount))
                Debug.LogError ("Failed to modify stack size");

            if(!ModifyStackSize (owedCount))
                Debug.LogError ("Failed to modify stack size");

            return false;
        }

        ModifyStackSize (item.stackSize);
        item.ModifyStackSize (-item.stackSize);

        return true;
    }

    public bool SharesTag (Item item) {
        foreach(ItemTag tag in tags) {
            if(item.tags.Contains (tag)) {
                return true;
            }
        }
        return false;
    }

    public void RecalculateFullTitle () {
    }

    public bool HasTag (ItemTag tag) {
        if(tags.Contains (tag))
            return true;

        return false;
    }

    /// <summary>
    /// Caches the container that modifiedPrice and RemoveFromItemContainer use;
    /// ItemContainer.ForceAddItem calls this before it merges or parents the item.
    /// </summary>
    public void NotifyOfChangedItemContainer (ItemContainer newContainer) {
        _currentItemContainer = newContainer;

        if(changedItemContainersEvent != null)
            changedItemContainersEvent (this, newContainer);
    }

    /// <summary>
    /// Builds the same text as the description getter, but stores it in the fullDescription field
    /// instead of returning it.
    /// </summary>
    public void CalculateDescription () {
        IDescription[] describables = gameObject.GetInterfacesInChildren<IDescription> (this);
        fullDescription = string.Empty;

        if(flareText != string.Empty)
            fullDescription += flareText + "\n";

        string descriptionsString = string.Empty;

        foreach(IDescription describable in describables) {

            if(describable == this)
                continue;

            if(describable as Effect)
                continue;

            if(describable as HitMessageModifier)
                continue;

            if(describable.description != null)
                descriptionsString += describable.description;

        }

        if(descriptionsString != string.Empty)
            fullDescription += descriptionsString + "\n";
    }

    public override string ToString () {

        string stackSizeString = string.Empty;

        if(isStackable)
            stackSizeString = stackSize.ToString ();

        // A non-stackable item keeps the leading space, for example " Sword", while a stackable
        // one gives "3 Arrow".
        return string.Format ("{0} {1}", stackSizeString, title);
    }

    private ItemContainer _currentItemContainer;
    public ItemContainer currentItemContainer {
        get {
            return _currentItemContainer;
        }
    }

    /// <summary>
    /// Adornment scales down how far the container's priceMod moves the price away from 1. With
    /// price 100 and priceMod 0.5, adornment 0 gives 50 and adornment 100 gives ceil(100 × (1 −
    /// 0.25)) = 75. Outside a container the base price is returned.
    /// </summary>
    public int modifiedPrice {
        get {
            if(currentItemContainer) {
                float adornment = Mathf.Clamp (Player.unitStats.GetStat (UnitStat.Adornment), 0f, float.MaxValue);
                float mod = 1 / (1 + adornment * 0.01f);
                float priceMod = (currentItemContainer.priceMod - 1) * mod;
                return Mathf.CeilToInt (price * (1 + priceMod));
            }

            return price;
        }
    }

    public int intID { get { return id; } }

    public Item item { get { return this; } }

    public void RemoveFromItemContainer () {
        if(currentItemContainer != null)
            currentItemContainer.RemoveItem (this);
    }

    /// <summary>
    /// The order matters: the item's own handler runs first, then the child savables, and stackSize
    /// and hotkey are written last. Those two keys therefore win over any handler that writes the
    /// same keys.
    /// </summary>
    public SaveData GetSaveData (SaveData data) {
        SaveData.EnsureExistance (ref data);

        if(getSaveDataEvent != null) {
            getSaveDataEvent (data);
        }

        //Evaluate childs ISaveableData
        IEnumerable<ISavableData> extraSaveData = childSaveData.SelectMany((GameObject n) => n.GetInterfaces<ISavableData>()).Where(m => m != null);
        foreach(ISavableData saveable in extraSaveData) {
            if(saveable == this)
                continue;

            try {
                saveable.GetSaveData (data);
            }

            catch(System.Exception e) {
                Debug.LogError ("Error while saving extra savable interface on item " + name + ": " + e.Message, this);
            }
        }

        data.intData["stackSize"] = stackSize;

        if(_hotkeyInput != InputCommand.none)
            data.objectData["hotkey"] = new InputCommandWrapper(_hotkeyInput);

        return data;
    }

    /// <summary>
    /// Restores in this order: stack size, then hotkey, then the item's own handler, then the child
    /// savables. A stackable item with no saved count falls back to 1 and logs an error.
    /// </summary>
    public void LoadSaveData (SaveData data) {

        //Load Stack Size
        if(isStackable) {

            int loadedStackSize;

            if(data.GetInt ("stackSize", out loadedStackSize))
                stackSize = loadedStackSize;

            else {
                stackSize = 1;
                Debug.LogError ("Failed to load stack size on stackable item " + title, this);
            }
        }

        //Load hotkey
        if(HotkeyMaster.instance) {
            InputCommandWrapper hotkeyWrapper = data.GetObjectData<InputCommandWrapper> ("hotkey");

            if(hotkeyWrapper != null)
                HotkeyMaster.AddBinding (this, hotkeyWrapper.inputCommand);
        }


        if(loadSaveDataEvent != null) {
            loadSaveDataEvent (data);
        }

        //Evaluate childs ISaveableData
        IEnumerable<ISavableData> extraSaveData = childSaveData.SelectMany((GameObject n) => n.GetInterfaces<ISavableData>());
        foreach(ISavableData saveable in extraSaveData) {
            if(saveable == this)
                continue;

            try {
                saveable.LoadSaveData (data);
            }

            catch(System.Exception e) {
                Debug.LogError ("Error while loading extra savable interface on item " + name + ": " + e.Message, this);
            }
        }
    }

    public virtual void Start () {
        RecalculateFullTitle ();
    }

    public InputCommand hotkeyInput {
        get {
            return _hotkeyInput;
        }
        set {
            // Listeners are told only when the command actually changes.
            if(value != _hotkeyInput) {
                _hotkeyInput = value;

                if(hotButtonChangeEvent != null)
                    hotButtonChangeEvent (_hotkeyInput);
            }
        }
    }

    public Color color {
        get {
            return ItemUIMaster.instance.GetRarityHighlightColor (rarity);
        }
    }

    /// <summary>
    /// Drops any hotkey binding for this item before notifying destroyEvent listeners.
    /// </summary>
    private void OnDestroy () {

        if(HotkeyMaster.instance != null)
            HotkeyMaster.RemoveBinding (this);


        if(destroyEvent != null) {
            destroyEvent (this);
        }

    }

    /// <summary>
    /// The hash is the id, matching Equals, so all instances with one id land on the same key.
    /// </summary>
    public override int GetHashCode () {
        return id;
    }

    public override bool Equals (object o) {
        Item i = o as Item;

        if(i != null) {
            return (i.id == id);
        }

        return base.Equals (o);
    }

    public static bool GetIDFromPrefab (GameObject prefab, out int itemID) {

        if(prefab != null) {
            Item item = prefab.GetComponent<Item> ();

            if(item) {
                itemID = item.id;
                return true;
            }
        }

        // Sets -1 whenever the prefab is null or has no Item component.
        itemID = -1;
        return false;
    }

    public static bool PrefabCanBeLoot (GameObject itemPrefab) {
        Item item = itemPrefab.GetComponent<Item> ();

        // A prefab qualifies when it has an Item and is not a unique item the player already holds
        // in the inventory or on the boat.
        bool output = (item && !(item.unique && item.playerHasItemAnywhere));
        return output;
    }

    public bool playerHasItemAnywhere {
        get {
            // The inventory check passes this instance, which relies on id equality, while the
            // boat check passes the id directly.
            return (Inventory.instance.ContainsItem (this) || BoatMaster.instance.IsItemStoredOnBoat (id));
        }
    }

    Transform IDescription.transform { get { return transform; } }

    /// <summary>
    /// Empty hook that the OnClickEffect message from DoClickEffect reaches; subclasses override it
    /// to give the item a click behaviour.
    /// </summary>
    protected virtual void OnClickEffect () {
    }
}
