/*
 * Inspection window for one item, opened by a secondary interaction on any listed container UI. It
 * shows the item's icon, its name coloured by rarity, and its description. Showing and hiding
 * raise ItemInspectionWindowStateChangedEvent with true or false and the item. Destroying asks for
 * confirmation first, then removes the item from its container and destroys its GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ItemInspectionWindow : InspectionWindow
{
	public RawImage iconRawImage;
	public Text itemNameText;
	public Text itemDescriptionText;

	public ItemContainerUI[] containerUIs;

	public event Action<bool, Item> ItemInspectionWindowStateChangedEvent;

	private Item _item;

    protected override void Start()
    {
        base.Start();
        foreach (ItemContainerUI containerUI in containerUIs)
        {
            containerUI.secondaryInteractionEvent += containerUI_secondaryInteractionEvent;
        }
    }

    private void containerUI_secondaryInteractionEvent(ItemContainerUI containerUI, Item item)
	{
		Show(item);
    }

    public void DestroyItem()
    {
        if(_item != null)
        {
            DialogUI.instance.text = "Are you sure you want to destroy " + _item.title + "?";
            DialogUI.instance.Show(OnDestoryCallback);
        }
    }

    private void OnDestoryCallback(bool answer)
    {
        // OnHide clears _item, so an answer that arrives after the window was hidden leaves the
        // item alone.
        if (answer && _item != null)
        {
            item.RemoveFromItemContainer();
            Destroy(_item.gameObject);
            Hide();
        }
        else
        {
            SelectDefault();
        }
    }

    protected override void OnShow(object data)
	{
		base.OnShow(data);

        _item = data as Item;
		// Shown with anything but an Item, the window hides at once.
		if (_item != null)
		{
			iconRawImage.texture = _item.icon;
            itemNameText.color = ItemUIMaster.instance.GetRarityNameColor(_item.rarity);
            itemNameText.text = _item.title;
			itemDescriptionText.text = _item.description;

			if (ItemInspectionWindowStateChangedEvent != null)
			{
				ItemInspectionWindowStateChangedEvent(true, _item);
			}
		}
		else
		{
			Hide();
		}
	}

	protected override void OnHide()
	{
		base.OnHide();

		if (ItemInspectionWindowStateChangedEvent != null)
		{
			// Listeners get the item before it is cleared, so they know which item's inspection
			// closed.
			ItemInspectionWindowStateChangedEvent(false, _item);
		}

		_item = null;
	}

	public Item item
	{
		get
		{
			return _item;
		}
	}
}
