using System.Linq;
using UnityEngine;
using Xunit;

public class CraftingTests : GameTest {
    /// <summary>The slot of the crafting window's pack view holding the item of that title.</summary>
    static string PackSlotOf(string title) {
        return Object.FindObjectsOfType<ItemSlotUI>().First(s => s.name.StartsWith("CraftPackSlot") && s.item != null && s.item.title == title).name;
    }

    [Fact]
    public void PutInFlintAndStickThenCraftTheListedKnife() {
        EnterGame();
        // The crafting window's slots take no click until the window is shown.
        string flint = PackSlotOf("Flint");
        Play("wait 1", "click " + flint);
        Assert.Contains("Nothing called " + flint + " on the screen.", output.ToString());
        Assert.Contains(Inventory.instance.items, i => i.title == "Flint");
        Play("click CraftingButton", "click " + flint);
        Play("click " + PackSlotOf("Stick"));
        var recipe = (CraftingRecipe)GameObject.Find("RecipeSlot0").GetComponent<SlotUI>().icon;
        Assert.Equal("Knife", recipe.title);

        Play("click RecipeSlot0", "click CraftButton", "wait 1.5");
        var items = Inventory.instance.items;
        Assert.DoesNotContain(items, i => i.title == "Flint" || i.title == "Stick");
        Assert.Empty(GameObject.Find("CraftingComponents").GetComponent<ItemContainer>().items);
        // Blade 2 and handle 1 reach the fine knife's power 3 in the crafting tree.
        Assert.NotNull(items.Single(i => i.title == "Fine Knife").GetComponent<PlayerStatAffix>());
        Assert.Null(GameObject.Find("RecipeSlot0").GetComponent<SlotUI>().icon);

        // The window closed, the knife taken in hand adds its 5 strength, and put away takes it off.
        float strength = Player.unitStats.GetStat(UnitStat.Strength);
        Play("click CloseCraftingButton", "click " + SlotOf("Fine Knife"), "wait 1");
        Assert.StartsWith("EquippedSlot", SlotOf("Fine Knife"));
        Assert.Equal(strength + 5, Player.unitStats.GetStat(UnitStat.Strength));
        Play("click " + SlotOf("Fine Knife"), "wait 1");
        Assert.Equal(strength, Player.unitStats.GetStat(UnitStat.Strength));
    }
}
