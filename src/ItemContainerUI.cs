using UnityEngine;
using System;

/// <summary>
/// Slots showing the items of one ItemContainer, rebuilt whenever the container changes. A primary
/// interaction hands the item to its container; a secondary one raises secondaryInteractionEvent.
/// </summary>
public class ItemContainerUI : SlotUIGroup
{
    [Tooltip("Container shown from Start; may be left empty and set through itemContainer")]
    public ItemContainer initialItemContainer;

    public event Action<ItemContainerUI, Item> secondaryInteractionEvent;

    private ItemContainer _itemContainer;

    public ItemContainer itemContainer
    {
        get { return _itemContainer; }
        set
        {
            // Leaves the old container first, so only the shown container rebuilds the slots.
            if (_itemContainer)
            {
                _itemContainer.updateContainerEvent -= Refresh;
            }

            _itemContainer = value;

            if (_itemContainer)
            {
                _itemContainer.updateContainerEvent += Refresh;
            }

            Refresh();
        }
    }

    /// <summary>
    /// Clears the slots and adds the container's items in order, raising updateEvent once.
    /// </summary>
    public void Refresh()
    {
        if (_itemContainer)
        {
            OnClear();
            Add(_itemContainer.items.ToArray());
        }
        else
        {
            Clear();
        }
    }

    protected override void Start()
    {
        base.Start();

        if (initialItemContainer != null && _itemContainer == null)
        {
            itemContainer = initialItemContainer;
        }
    }

    protected virtual void OnDestroy()
    {
        if (_itemContainer)
        {
            _itemContainer.updateContainerEvent -= Refresh;
        }
    }

    protected override void OnPrimaryInteraction(IIcon icon)
    {
        Item item = icon as Item;

        if (item != null && _itemContainer)
        {
            _itemContainer.HandleItemInteraction(item);
        }
    }

    protected override void OnSecondaryInteraction(IIcon icon)
    {
        Item item = icon as Item;

        if (item != null && secondaryInteractionEvent != null)
        {
            secondaryInteractionEvent(this, item);
        }
    }
}
