/*
 * Merchant stock that sells to and buys from the player. A price comes from an ItemTradeChart on
 * the object when it has a trade for the item, and otherwise from the item's money price. Buying
 * goes through the inspection window, which collects a count and calls PurchaseItem. Items added
 * while a transfer container is linked pay the player the item's base price per unit.
 */
using UnityEngine;

public class MerchantItemContainer : ItemContainer
{
    public GameObject moneyPrefab;
    ItemTradeChart _tradeChart;
    /// <summary>
    /// Stack size seen just before an add; OnAddItem pays with it rather than with the item's size
    /// after the add.
    /// </summary>
    int _lastStackSize;

    /// <summary>
    /// Counts the units the player can pay for as the smallest ratio of owned to required count
    /// over all trade parts, floored. For example, needing 3 wood and 2 coins while holding 10 wood
    /// and 5 coins gives min(3.33, 2.5), which is 2.
    /// </summary>
    public int AffordableCount(Item item)
    {
        ItemCount[] trades = GetTradeForItem(item, 1, true);
        float minAffordable = float.MaxValue;

        foreach (ItemCount ic in trades)
        {
            Item i = Inventory.instance.GetItemByPrefab(ic.itemPrefab);
            // Owning none counts as zero, which makes the item unaffordable.
            int stackSize = i == null ? 0 : i.stackSize;
            float affordable = (float)stackSize / (float)ic.count;

            if (affordable < minAffordable)
            {
                minAffordable = affordable;
            }
        }

        return Mathf.FloorToInt(minAffordable);
    }

    public ItemCount[] GetTradeForItem(Item item, int count, bool useModifiedPrice)
    {
        ItemCount[] trades = null;

        if (_tradeChart)
        {
            trades = _tradeChart.GetTradeForItem(item);

            if (trades != null)
            {
                for (int i = 0; i < trades.Length; i++)
                {
                    // Scales each trade part by the purchase count, writing into the array the
                    // chart returned.
                    trades[i] = trades[i] * count;
                }
            }
        }

        if (trades == null)
        {
            // Purchases use the modified price, and AffordableCount and CanPlayerAfford also pass
            // true.
            int price = useModifiedPrice ? item.modifiedPrice : item.price;
            ItemCount moneyPrice = new ItemCount(Inventory.instance.moneyPrefab, price * count);
            trades = new ItemCount[] { moneyPrice };
        }

        return trades;
    }

    protected override void OnItemInteraction(Item item)
    {
        MerchantItemInspectionUI.instance.SetButtonLabel("Purchase");
        // Both handlers are removed on submit or when the window closes, so repeated interactions
        // do not stack subscriptions.
        MerchantItemInspectionUI.instance.submitEvent += OnCountSelectSubmit;
        MerchantItemInspectionUI.instance.stateChangedEvent += OnCountSelectStateChanged;
        MerchantItemInspectionUI.instance.Show(item);
    }

    void OnCountSelectSubmit(object obj, int count)
    {
        MerchantItemInspectionUI.instance.stateChangedEvent -= OnCountSelectStateChanged;
        MerchantItemInspectionUI.instance.submitEvent -= OnCountSelectSubmit;
        Item item = obj as Item;

        if (item != null)
        {
            PurchaseItem(item, count);
        }
    }

    void OnCountSelectStateChanged(InspectionWindow window, bool newState)
    {
        if (!newState)
        {
            MerchantItemInspectionUI.instance.stateChangedEvent -= OnCountSelectStateChanged;
            MerchantItemInspectionUI.instance.submitEvent -= OnCountSelectSubmit;
        }
    }

    protected override void OnAddItem(Item item)
    {
        base.OnAddItem(item);

        // The player is paid only while a transfer link exists, as Merchant sets up on
        // interaction; other adds pay nothing.
        if (transferContainer != null || tempTransferContainer != null)
        {
            Inventory.instance.money += item.price * _lastStackSize;
            SoundMaster.PlayQuick(SoundMaster.instance.moneySound);
        }
    }

    protected override void OnPreAddItem(Item item)
    {
        _lastStackSize = item.stackSize;
    }

    public void PurchaseItem(Item item, int itemCount)
    {
        if (item == null)
        {
            Debug.LogError("MerchantItemContainer: purchase failed. Null Item.", this);
            return;
        }
        else if (itemCount == 0)
        {
            return;
        }
        else
        {
            // The transfer runs only once the player can afford it, and payment is taken only
            // after the transfer succeeds.
            if (CanPlayerAfford(item, itemCount) && TransferPartial(item, itemCount))
            {
                ItemCount[] trade = GetTradeForItem(item, itemCount, true);
                Inventory.instance.RemoveItems(trade);
                GUIMaster.ShowInfoText(itemCount.ToString() + " " + item.title + " received");
                SoundMaster.PlayQuick(SoundMaster.instance.moneySound);
            }
        }
    }

    public override bool CanAddItem(Item item)
    {
        if (base.CanAddItem(item))
        {
            if (item.unsellable)
            {
                GUIMaster.ShowInfoText("The merchant has no interest in purchasing that");
                return false; 
            }

            return true;
        }

        return false;
    }

    protected override void Start()
    {
        base.Start();
        _tradeChart = GetComponent<ItemTradeChart>();
    }

    bool CanPlayerAfford(Item item, int count)
    {
        ItemCount[] trades = GetTradeForItem(item, count, true);

        foreach (ItemCount ic in trades)
        {
            if (!Inventory.instance.HasItem(ic))
            {
                return false;
            }
        }

        return true;
    }
}
