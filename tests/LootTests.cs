using Play;
using System.Linq;
using UnityEngine;
using Xunit;

public class LootTests : GameTest {
    /// <summary>A long walk right along the dock to the sea chest, opened.</summary>
    static readonly string[] ToTheChest = { "wait 1", "hold Horizontal 1", "wait 1.8", "release Horizontal", "wait 0.5", "press Interact", "frames 2" };

    [Fact]
    public void OpenTheChestTakeOneItemLootAllOrLeaveTheRestForTheNextRun() {
        session.Start();
        Play("press Jump", "click NewGameButton", "type SaveNameField Chest", "click CreateGameButton");
        WaitForLoad(session);
        Play("wait 1", "quit");
        // Left unsaved, the new game is continued in a new run, where the chest opened rolls its loot and shows it.
        var run = ContinueInANewRun();
        foreach (var line in ToTheChest) {
            run.Execute(line);
        }
        var chest = GameObject.Find("SeaChest").GetComponent<ItemContainer>();
        var loot = chest.items.Select(i => i.title).ToList();
        Assert.True(loot.Count >= 2);
        var shown = Object.FindObjectsOfType<ItemSlotUI>().Where(s => s.name.StartsWith("LootSlot") && s.item != null);
        Assert.Equal(loot.OrderBy(t => t), shown.Select(s => s.item.title).OrderBy(t => t));

        // The first slot's item taken alone: it lands in the pack.
        string first = GameObject.Find("LootSlot0").GetComponent<ItemSlotUI>().item.title;
        run.Execute("click LootSlot0");
        loot.Remove(first);
        Assert.Equal(loot.OrderBy(t => t), chest.items.Select(i => i.title).OrderBy(t => t));
        Assert.Contains(first, Inventory.instance.items.Select(i => i.title));

        // The window closed and the game saved; a new run continues it, and the chest opened again holds what was left.
        foreach (var line in new[] { "click LootCloseButton", "click SaveButton", "click DialogYes" }) {
            run.Execute(line);
        }
        Assert.False(LootUI.instance.shownState);
        var next = ContinueInANewRun();
        // The player stands where the game was saved, at the chest.
        next.Execute("press Interact");
        next.Execute("frames 2");
        chest = GameObject.Find("SeaChest").GetComponent<ItemContainer>();
        Assert.Equal(loot.OrderBy(t => t), chest.items.Select(i => i.title).OrderBy(t => t));
        Assert.True(LootUI.instance.shownState);

        // Loot All takes the rest into the pack.
        next.Execute("click LootAllButton");
        Assert.Empty(chest.items);
        Assert.Subset(Inventory.instance.items.Select(i => i.title).ToHashSet(), loot.ToHashSet());

        // Turned about and looking down at the barrel behind: Interact shows the rope and five coins the new
        // game put in it, one is taken alone, then Loot All empties it into the pack.
        int Count(string title) => Inventory.instance.items.Where(i => i.title == title).Sum(i => i.stackSize);
        int ropes = Count("Rope"), coins = Count("Coins");
        foreach (var line in new[] { "click LootCloseButton", "mouse 600 -100", "press Interact", "frames 2", "click LootSlot0" }) {
            next.Execute(line);
        }
        var barrel = GameObject.Find("Barrel").GetComponent<ItemContainer>();
        Assert.True(LootUI.instance.shownState);
        Assert.Single(barrel.items);
        next.Execute("click LootAllButton");
        Assert.Empty(barrel.items);
        Assert.Equal((ropes + 1, coins + 5), (Count("Rope"), Count("Coins")));

        // Saved and continued in a new run, the barrel opened again is still empty.
        foreach (var line in new[] { "click LootCloseButton", "click SaveButton", "click DialogYes" }) {
            next.Execute(line);
        }
        var last = ContinueInANewRun();
        foreach (var line in new[] { "mouse 600 -100", "press Interact", "frames 2" }) {
            last.Execute(line);
        }
        barrel = GameObject.Find("Barrel").GetComponent<ItemContainer>();
        Assert.True(LootUI.instance.shownState);
        Assert.Equal(barrel, LootUI.instance.containerUI.itemContainer);
        Assert.Empty(barrel.items);
    }
}
