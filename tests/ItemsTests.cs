using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemsTests : GameTest {
    static bool Equipped(string title) {
        return Inventory.instance.activeItemContainer.items.Any(i => i.title == title);
    }

    void ToShelf() {
        // A few steps left to the shelf, and two berries picked up off it.
        Play("wait 1", "hold Horizontal -1", "wait 1.1", "release Horizontal", "wait 0.5");
        Play("press Interact", "frames 2", "press Interact", "frames 2");
    }

    [Fact]
    public void PickUpStackEquipUnequipInspectAndDestroy() {
        EnterGame();
        ToShelf();
        // The two berries stack into one slot.
        Assert.Equal(2, Held("Berries").stackSize);
        Assert.Equal("2", GameObject.Find(SlotOf("Berries") + "Count").GetComponent<Text>().text);

        // The sword equipped from its slot goes to the hand, and back to the pack from the equipped slot.
        Play("click " + SlotOf("Sword"), "wait 1");
        Assert.True(Equipped("Sword"));
        Assert.Equal(Player.instance.hand, GameObject.Find("SwordModel").transform.parent);
        Assert.StartsWith("EquippedSlot", SlotOf("Sword"));
        Play("click " + SlotOf("Sword"));
        Assert.False(Equipped("Sword"));
        Assert.StartsWith("InventorySlot", SlotOf("Sword"));

        // A right click on the berries' slot (slots lie 70 apart from x = 100 at y = 100) inspects
        // them; they are destroyed after the yes.
        int slot = int.Parse(SlotOf("Berries").Substring("InventorySlot".Length));
        Play("mouse " + (100 + 70 * slot) + " 100", "press Mouse1");
        Assert.Equal("Berries", GameObject.Find("InspectName").GetComponent<Text>().text);
        Play("click DestroyItemButton", "click DialogYes");
        Assert.Null(Held("Berries"));
    }

    [Fact]
    public void SwingTheSwordAtTheDummyThenDrinkTheTonic() {
        EnterGame();
        // Sword in hand, a few steps left to face the dummy, then a swing across it.
        Play("wait 1", "click " + SlotOf("Sword"), "hold Horizontal -1", "wait 1.7", "release Horizontal", "wait 1");
        var dummy = GameObject.Find("TrainingDummy").GetComponent<UnitStats>();
        float stamina = Player.unitStats.GetStat(UnitStat.CombatStamina);
        Play("press Fire1", "wait 0.5");
        Assert.True(dummy.GetStat(UnitStat.Health) < 100);
        Assert.True(Player.unitStats.GetStat(UnitStat.CombatStamina) < stamina);

        // The tonic takes the sword's hand; drunk, its strength passes to the player and the bottle is gone.
        Play("click " + SlotOf("Tonic"), "wait 1");
        Assert.False(Equipped("Sword"));
        Play("press Fire1", "wait 2");
        Assert.Equal(10, Player.unitStats.GetStat(UnitStat.Strength));
        Assert.Null(Held("Tonic"));
    }

    [Fact]
    public void EatBerriesByClicking() {
        EnterGame();
        ToShelf();
        float food = Player.unitStats.GetStat(UnitStat.Food);
        string slot = SlotOf("Berries");
        Play("click " + slot);
        Assert.Equal(food + 10, Player.unitStats.GetStat(UnitStat.Food), 1);
        Assert.Equal(1, Held("Berries").stackSize);
        Assert.Equal("1", GameObject.Find(slot + "Count").GetComponent<Text>().text);
    }
}
