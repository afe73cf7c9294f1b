/*
 * A single shared dialog for selling an item held either in the inventory or in the boat window's
 * container. OpenDialog stores the item, fills the labels and shows the dialog. Each button
 * handler calls SellItem with a count, which removes that many units from the item's container,
 * spawns a coin item whose stack size is the price times the count, adds it to the inventory and
 * then refreshes the labels.
 */
using UnityEngine;

public class SellDialog : GUIObject
{
    public AudioClip sellSound;
    public GameObject coinPrefab;

    public GUIObject pricePerLabel;
    public GUIObject countLabel;
    public GUIObject icon;
    public GUIObject nameLabel;

    public GUIButton sell1Button;
    public GUIButton sell10Button;
    public GUIButton sellAllButton;
    public GUIButton CancelButton;

    private Item _currentItem;
	public static SellDialog instance;

	public static void OpenDialog(Item item)
	{
		// Needs instance to have been set in OnAwake. Items in neither container are ignored and
		// the dialog stays closed.
		if(item && instance.CanSellItem(item))
		{
			instance._currentItem = item;
			instance.UpdateLabels();
			instance.Show();
		}
	}

	protected override void OnAwake ()
	{
		instance = this;
		base.OnAwake();
	}

	protected override void Start ()
	{
		base.Start();

		// The dialog closes whenever the mouse lock event fires.
		MouseMaster.instance.lockEvent += Hide;

		sell1Button.buttonPressedEvent += Sell1;
		sell10Button.buttonPressedEvent += Sell10;
		sellAllButton.buttonPressedEvent += SellAll;
		CancelButton.buttonPressedEvent += Hide;
	}

	private void UpdateLabels()
	{
		if(_currentItem)
		{
			nameLabel.text.text = _currentItem.title;
			icon.appearance.texture = _currentItem.icon;

			countLabel.text.text = _currentItem.isStackable? "Count: " + _currentItem.stackSize : "Count: 1";
			pricePerLabel.text.text = "Price Per: " + _currentItem.price;
		}
	}

	private void Sell1()
	{
		SellItem(1);
		UpdateLabels();
	}

	private void Sell10()
	{
		SellItem(10);
		UpdateLabels();
	}

	private void SellAll()
	{
		if(_currentItem)
		{
			SellItem(_currentItem.stackSize);
			UpdateLabels();
		}
	}

	private void SellItem(int count)
	{
		if(_currentItem && CanSellItem(_currentItem))
		{
			ItemContainer container = _currentItem.itemContainer;

			if(!container) return;

			int actualCount = count;

			// A non-stackable item always sells as one. If it carries a SalvageableItem, it is
			// salvaged and removed instead, and no gold is paid.
			if(!_currentItem.isStackable)
			{
				actualCount = 1;

				SalvageableItem item = _currentItem.GetComponent<SalvageableItem>();

				if(item)
				{
					item.Salvage();

					container.RemoveItem(_currentItem, 1);

					Hide();

					return;
				}
			}
			else if(actualCount > _currentItem.stackSize)
			{
				// Clamps the request to the stack size. For example, Sell10 on a stack of 4 sells
				// 4.
				actualCount = _currentItem.stackSize;
			}

			// With a price of 5 and 4 units sold, totalWorth is 20, and that becomes the coin
			// stack size below.
			int totalWorth = _currentItem.price * actualCount;

			// The dialog closes when the sale takes a single item or the whole stack, because
			// nothing of it will be left to sell.
			if(!_currentItem.isStackable || actualCount >= _currentItem.stackSize)
			{
				Hide();
			}

			container.RemoveItem(_currentItem, actualCount);

			if(coinPrefab)
			{
				GameObject coinObj = Instantiate(coinPrefab) as GameObject;

				Item cItem = coinObj.GetComponent<Item>();

				if(cItem)
				{
					cItem.stackSize = totalWorth;
					Inventory.instance.AddItem(cItem);

					if(sellSound)
					{
						SoundMaster.PlayQuick(sellSound);
					}
				}
			}

			GUIMaster.ShowInfoText("Gained " + totalWorth + " gold" );
		}
	}

	/// <summary>
	/// An item counts as sellable only while it is still found in the inventory or in the boat
	/// window's container.
	/// </summary>
	private bool CanSellItem(Item item)
	{
		if(!item) return false;

		if(Inventory.instance.ContainsItem(item)) return true;

		if(BoatWindow.instance.itemContainer.items.Contains(item)) return true;

		return false;
	}
}
