using System.Linq;
using UnityEngine;
using Xunit;

public class LootTests : GameTest {
    [Fact]
    public void OpenTheChestTakeOneItemThenLootAll() {
        EnterGame();
        // A long walk right along the dock to the sea chest, opened: its loot is rolled and shown.
        Play("wait 1", "hold Horizontal 1", "wait 1.8", "release Horizontal", "wait 0.5", "press Interact", "frames 2");
        var chest = GameObject.Find("SeaChest").GetComponent<ItemContainer>();
        var loot = chest.items.Select(i => i.title).ToList();
        Assert.True(loot.Count >= 2);
        var shown = Object.FindObjectsOfType<ItemSlotUI>().Where(s => s.name.StartsWith("LootSlot") && s.item != null);
        Assert.Equal(loot.OrderBy(t => t), shown.Select(s => s.item.title).OrderBy(t => t));

        // The first slot's item taken alone, then the rest with Loot All: all of it lands in the pack.
        string first = GameObject.Find("LootSlot0").GetComponent<ItemSlotUI>().item.title;
        Play("click LootSlot0");
        Assert.DoesNotContain(first, chest.items.Select(i => i.title));
        Assert.Contains(first, Inventory.instance.items.Select(i => i.title));
        Play("click LootAllButton");
        Assert.Empty(chest.items);
        Assert.Null(GameObject.Find("LootSlot0").GetComponent<ItemSlotUI>().item);
        Assert.Subset(Inventory.instance.items.Select(i => i.title).ToHashSet(), loot.ToHashSet());
    }
}
