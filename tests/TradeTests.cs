using System.Linq;
using UnityEngine;
using Xunit;

public class TradeTests : GameTest {
    static string SlotOf(string title) {
        return Object.FindObjectsOfType<ItemSlotUI>().First(s => s.item != null && s.item.title == title).name;
    }

    static Item Held(string title) {
        return Inventory.instance.items.FirstOrDefault(i => i.title == title);
    }

    [Fact]
    public void SellToTheMerchantThenBuyBreadWithTheGold() {
        EnterGame();
        Play("wait 1", "click TradeButton");
        // Clicked in the pack while the merchant trades, the sword and the tonic sell for their price.
        Play("click " + SlotOf("Sword"), "click " + SlotOf("Tonic"));
        Assert.Null(Held("Sword"));
        Assert.Equal(2, Inventory.instance.money);

        // A loaf from the merchant's slot, bought for one gold.
        Play("click " + SlotOf("Bread"), "click MerchantSubmitButton");
        Assert.Equal(1, Held("Bread").stackSize);
        Assert.Equal(1, Inventory.instance.money);
    }
}
