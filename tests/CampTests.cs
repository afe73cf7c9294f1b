using System.Linq;
using UnityEngine;
using Xunit;

public class CampTests : GameTest {
    [Fact]
    public void PlaceCampfireSaveReloadAndRest() {
        EnterGame();
        // A step right to the kit on the shelf, then placed from the pack on the rock ahead.
        Play("wait 1", "hold Horizontal 1", "wait 1.1", "release Horizontal", "wait 0.5", "press Interact", "frames 2");
        Play("click " + SlotOf("Campfire Kit"), "frames 3", "press Fire1", "frames 2");
        var placed = Object.FindObjectsOfType<Campfire>().Single();
        Assert.DoesNotContain(Inventory.instance.inactiveItemContainer.items, i => i.title == "Campfire Kit");
        var offset = placed.transform.position - Player.instance.transform.position;

        // Saved and loaded back: a new campfire in the same place beside the player.
        Play("click SaveButton", "click DialogYes", "click LoadButton", "click DialogYes", "frames 2");
        var loaded = Object.FindObjectsOfType<Campfire>().Single();
        Assert.NotSame(placed, loaded);
        Assert.True(Vector3.Distance(offset, loaded.transform.position - Player.instance.transform.position) < 0.1f);

        // Resting at it for the 5 hours offered: the rest takes under a second, and the clock runs on
        // at a day a minute for the rest of it.
        Play("press Interact", "frames 2");
        double before = TimeMaster.instance.time.primaryTime;
        Play("click RestButton", "wait 1");
        Assert.InRange(TimeMaster.instance.time.primaryTime - before, 5 * 3600, 5 * 3600 + 1440);
        Play("wait 2", "screen");
        Assert.Contains("5 hours later...", output.ToString());
    }
}
