using UnityEngine;
using Xunit;

public class TradeTests : GameTest {
    [Fact]
    public void BarterWithTheMerchantSellToHimThenBuyHisCrate() {
        EnterGame();
        // Turned about and left to the crate by the merchant's stall with no gold: the purchase is refused.
        Play("wait 1", "mouse 825 0", "press Interact", "click DialogYes", "frames 2", "screen");
        Assert.Contains("You do not have enough gold to purchase that", output.ToString());

        // Turned to the merchant: a salted fish bartered for the tonic, then the sword sold for a gold.
        Play("mouse 750 0", "press Interact");
        Play("click " + SlotOf("Salted Fish"), "click MerchantSubmitButton");
        Assert.Equal(1, Held("Salted Fish").stackSize);
        Assert.Null(Held("Tonic"));
        Play("click " + SlotOf("Sword"));
        Assert.Equal(1, Inventory.instance.money);

        // Back to the crate with the gold: bought, paid for, and gone.
        Play("click MerchantCloseButton", "mouse 825 0", "press Interact", "click DialogYes", "frames 2");
        Assert.Equal(10, Held("Bread").stackSize);
        Assert.Equal(0, Inventory.instance.money);
        Assert.Null(GameObject.Find("BreadCrate"));
    }
}
