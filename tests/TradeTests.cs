using System.Linq;
using Play;
using UnityEngine;
using Xunit;

public class TradeTests : GameTest {
    [Fact]
    public void BarterWithTheMerchantSellToHimThenBuyHisCrate() {
        session.Start();
        Play("press Jump", "click NewGameButton", "type SaveNameField Stall", "click CreateGameButton");
        WaitForLoad(session);
        // Turned about and left to the crate by the merchant's stall with no gold: the purchase is refused.
        Play("wait 1", "mouse 825 0", "press Interact", "click DialogYes", "frames 2", "screen");
        Assert.Contains("You do not have enough gold to purchase that", output.ToString());

        // Turned to the merchant: a salted fish bartered for the tonic, then five things sold for a gold each.
        Play("mouse 750 0", "press Interact");
        Play("click " + SlotOf("Salted Fish"), "click MerchantSubmitButton");
        Assert.Equal(1, Held("Salted Fish").stackSize);
        Assert.Null(Held("Tonic"));
        var sold = new[] { "Sword", "Bow", "Flint", "Stick", "Fishing Rod" };
        foreach (var title in sold) {
            Play("click " + SlotOf(title));
        }
        Assert.Equal(5, Inventory.instance.money);
        // The stall shows all his stock, and the bow is bought back.
        var stall = Object.FindObjectsOfType<ItemSlotUI>().Where(s => s.name.StartsWith("MerchantSlot") && s.item != null);
        Assert.Equal(sold.Concat(new[] { "Bread", "Salted Fish" }).OrderBy(t => t), stall.Select(s => s.item.title).OrderBy(t => t));
        Play("click " + SlotOf("Bow"), "click MerchantSubmitButton");
        Assert.NotNull(Held("Bow"));
        Assert.Equal(4, Inventory.instance.money);

        // Back to the crate with the gold: bought, paid for, and gone.
        Play("click MerchantCloseButton", "mouse 825 0", "press Interact", "click DialogYes", "frames 2");
        Assert.Equal(10, Held("Bread").stackSize);
        Assert.Equal(3, Inventory.instance.money);
        Assert.Null(GameObject.Find("BreadCrate"));

        // Saved, and continued in a new run: the crate stays bought.
        Play("click SaveButton", "click DialogYes");
        ContinueInANewRun();
        Assert.Equal(3, Inventory.instance.money);
        Assert.Null(GameObject.Find("BreadCrate"));
    }
}
