using System;
using System.IO;
using System.Linq;
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemsTests : GameTest {
    static bool Equipped(string title) {
        return Inventory.instance.activeItemContainer.items.Any(i => i.title == title);
    }

    static float TargetHealth {
        get { return GameObject.Find("ArcheryTarget").GetComponent<UnitStats>().GetStat(UnitStat.Health); }
    }

    static string ArrowCount {
        get { return GameObject.Find("ArrowCountText").GetComponent<Text>().text; }
    }

    const string ToTarget = "hold Horizontal -1|wait 0.85|release Horizontal|wait 0.5";
    const string ToBracket = "hold Horizontal -1|wait 0.5|release Horizontal|wait 0.5|press Interact|frames 2";

    void ToShelf() {
        // A few steps left to the shelf, and two berries picked up off it.
        Play("wait 1", "hold Horizontal -1", "wait 1.1", "release Horizontal", "wait 0.5");
        Play("press Interact", "frames 2", "press Interact", "frames 2");
    }

    [Fact]
    public void PickUpStackEquipUnequipInspectAndDestroy() {
        EnterGame();
        ToShelf();
        // The two berries stack into one slot, which the screen shows by its icon.
        Assert.Equal(2, Held("Berries").stackSize);
        Assert.Equal("2", GameObject.Find(SlotOf("Berries") + "Count").GetComponent<Text>().text);
        Play("screen");
        Assert.Contains(SlotOf("Berries") + "Icon: Berries", output.ToString());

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
    public void ShootTheBowThenPickTheArrowUp() {
        EnterGame();
        // Arrows and the bow equipped: the HUD counts the arrows, and one is notched.
        Play("wait 1", "click " + SlotOf("Arrows"), "click " + SlotOf("Bow"), "wait 1");
        Assert.Equal("5", ArrowCount);
        // A few steps left to face the archery target far along the dock, then drawn for a second and let go.
        Play(ToTarget.Split('|'));
        Play("hold Fire1", "wait 1.2", "release Fire1", "wait 1");
        Assert.True(TargetHealth < 100);
        Assert.Equal("4", ArrowCount);
        // Up to the target, and the arrow picked out of it.
        Play("hold Vertical 1", "wait 1.9", "release Vertical", "wait 0.5", "press Interact", "frames 2");
        Assert.Equal(5, Held("Arrows").stackSize);
        Assert.Equal("5", ArrowCount);
    }

    float StickTurn() {
        float before = Player.instance.transform.eulerAngles.y;
        Play("hold Horizontal2 -0.5", "frames 4", "release Horizontal2");
        return (Player.instance.transform.eulerAngles.y - before + 540) % 360 - 180;
    }

    [Fact]
    public void TheRightStickTurnsThePlayerLessWhileTheBowIsAimed() {
        EnterGame();
        Play("wait 1", "click " + SlotOf("Arrows"), "click " + SlotOf("Bow"), "wait 1");
        // Half pushed to the left, the stick turns the player left 3 degrees a frame, half its full rate, for 5 frames.
        float turned = StickTurn();
        Assert.Equal(-15, turned, 1);
        // Aimed, the stick turns at 45 per cent; lowered, at its full speed again.
        Play("hold Fire2", "wait 1");
        Assert.Equal(turned * 0.45f, StickTurn(), 2);
        Play("release Fire2", "wait 1");
        Assert.Equal(turned, StickTurn(), 2);
    }

    [Fact]
    public void ThrowAnAxeAtTheTarget() {
        EnterGame();
        Play("wait 1", "click " + SlotOf("Throwing Axe"), "wait 1");
        Play(ToTarget.Split('|'));
        // Drawn back for a second it flies its hardest; the next axe comes to hand.
        Play("hold Fire1", "wait 1", "release Fire1", "wait 1");
        Assert.Equal(75, TargetHealth);
        Assert.Equal(2, Held("Throwing Axe").stackSize);
        Assert.True(Equipped("Throwing Axe"));
    }

    [Fact]
    public void TakeTheTorchFromItsBracketLightItAndItBurnsDown() {
        EnterGame();
        Play(ToBracket.Split('|'));
        Assert.Null(GameObject.Find("TorchBracket"));
        // Lit in the hand, its flame dims as it burns down over 4 game hours, and then it is gone: along to the
        // campfire kit on its shelf, placed on the rock ahead, the torch taken in hand again, and rested at for 2
        // hours, then 5 more.
        Play("click " + SlotOf("Torch"), "hold Horizontal 1", "wait 1.6", "release Horizontal", "wait 0.5", "press Interact", "frames 2");
        Play("click " + SlotOf("Campfire Kit"), "frames 3", "press Fire1", "frames 2");
        Play("click " + SlotOf("Torch"), "press Interact", "frames 2", "click RestLessButton", "click RestLessButton", "click RestLessButton", "click RestButton", "wait 1");
        Assert.InRange(GameObject.Find("Flame").GetComponent<Light>().intensity, 0.5f, 0.9f);
        Play("press Interact", "frames 2", "click RestButton", "wait 1", "screen");
        Assert.Null(Held("Torch"));
        Assert.Contains("Your torch has burned out", output.ToString());
    }

    [Fact]
    public void PickTheBushThenEatBerriesAndRubInASalveByClicking() {
        EnterGame();
        // The bush ahead gives its berries and is gone.
        Play("wait 1", "press Interact", "frames 2");
        Assert.Null(GameObject.Find("BerryBush"));
        Assert.Equal(3, Held("Berries").stackSize);
        float food = Player.unitStats.GetStat(UnitStat.Food);
        string slot = SlotOf("Berries");
        Play("click " + slot);
        Assert.Equal(food + 10, Player.unitStats.GetStat(UnitStat.Food), 1);
        Assert.Equal(2, Held("Berries").stackSize);
        Assert.Equal("2", GameObject.Find(slot + "Count").GetComponent<Text>().text);
        // The salve's effect passes to the player, and one salve is used up.
        Play("click " + SlotOf("Salve"));
        Assert.Equal(10, Player.unitStats.GetStat(UnitStat.Armor));
        Assert.Equal(1, Held("Salve").stackSize);
    }

    [Fact]
    public void ALoadKeepsEveryItemAndTheBurningTorchAndTheSwordStillHits() {
        EnterGame(session, 1234);
        // Flint and a stick sold to the merchant behind, and the bread crate bought with a gold of it.
        Play("wait 1", "mouse 750 0", "press Interact", "click " + SlotOf("Flint"));
        Play("click " + SlotOf("Stick"), "click MerchantCloseButton");
        Play("mouse 825 0", "press Interact", "click DialogYes", "frames 2", "mouse 0 0");
        // The torch taken and lit, and saved as it burns.
        Play(ToBracket.Split('|'));
        Play("click " + SlotOf("Torch"), "wait 2", "click SaveButton", "click DialogYes");
        float burned = UnityEngine.Object.FindObjectOfType<Torch>().torchTimer.percentComplete;

        // A new run continues the save, with the torch burning on from where it was.
        EngineLoop.Reset();
        PlayerPrefs.Reload();
        var run = new Session(output);
        run.Start();
        var errors = new StringWriter();
        var console = Console.Error;
        Console.SetError(errors);
        try {
            foreach (var line in new[] { "press Jump", "click ContinueButton", "frames 2" }) {
                run.Execute(line);
            }
            WaitForLoad(run);
            Assert.Equal(new[] { "Boat", "Sword", "Tonic", "Bow", "Arrows", "Throwing Axe", "Salve", "Fishing Rod", "Gold", "Bread", "Torch" },
                Inventory.instance.items.Select(i => i.title));
            Assert.True(Equipped("Torch"));
            Assert.Equal(burned, UnityEngine.Object.FindObjectOfType<Torch>().torchTimer.percentComplete, 1);

            // The sword in hand, the rest of the way left from the bracket to the dummy, and a swing that hits it.
            foreach (var line in new[] { "click " + SlotOf("Sword"), "hold Horizontal -1", "wait 1.2", "release Horizontal", "wait 1", "press Fire1", "wait 0.5" }) {
                run.Execute(line);
            }
            Assert.True(GameObject.Find("TrainingDummy").GetComponent<UnitStats>().GetStat(UnitStat.Health) < 100);
        } finally {
            Console.SetError(console);
        }
        Assert.DoesNotContain("Exception", errors.ToString());
    }
}
