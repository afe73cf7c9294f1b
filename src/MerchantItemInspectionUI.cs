using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Count dialog for buying from or selling to a merchant. The count runs up to the item's stack
/// size, and the price shown follows the count; submitting hands the item and count to submitEvent.
/// </summary>
public class MerchantItemInspectionUI : CountSelectionInspectionUI
{
    public RawImage iconRawImage;
    public Text itemNameText;
    public Text priceText;
    public Text buttonLabelText;

    public static MerchantItemInspectionUI instance;

    private Item _item;

    public void SetButtonLabel(string label)
    {
        buttonLabelText.text = label;
    }

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    protected override void OnShow(object data)
    {
        _item = data as Item;

        if (_item != null)
        {
            // Set before the base resets the count, so the reset lands inside the new range.
            countScript.max = _item.stackSize;
        }

        base.OnShow(data);

        if (_item != null)
        {
            if (iconRawImage != null)
            {
                iconRawImage.texture = _item.icon;
            }

            if (itemNameText != null)
            {
                itemNameText.color = ItemUIMaster.instance.GetRarityNameColor(_item.rarity);
                itemNameText.text = _item.title;
            }

            // The reset raises no count change when the count was already at its default.
            OnCountChanged(countScript.val);
        }
        else
        {
            Hide();
        }
    }

    protected override void OnHide()
    {
        base.OnHide();
        _item = null;
    }

    protected override void OnSubmit()
    {
        NotifySubmitObservers(_item, countScript.val);
    }

    protected override void OnCountChanged(int newCount)
    {
        base.OnCountChanged(newCount);

        if (priceText != null && _item != null)
        {
            priceText.text = GetPriceText(newCount);
        }
    }

    /// <summary>
    /// Items held by a merchant cost their trade (money or bartered goods); anything else sells for
    /// its price, as MerchantItemContainer pays it.
    /// </summary>
    private string GetPriceText(int count)
    {
        MerchantItemContainer merchant = _item.currentItemContainer as MerchantItemContainer;

        if (merchant == null)
        {
            return (_item.price * count).ToString();
        }

        List<string> parts = new List<string>();

        foreach (ItemCount trade in merchant.GetTradeForItem(_item, count, true))
        {
            Item tradeItem = trade.itemPrefab != null ? trade.itemPrefab.GetComponent<Item>() : null;
            parts.Add(trade.count + " " + (tradeItem != null ? tradeItem.title : string.Empty));
        }

        return string.Join(", ", parts.ToArray());
    }
}
