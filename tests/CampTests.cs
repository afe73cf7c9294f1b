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

        // Resting at it for the 5 hours offered.
        double before = TimeMaster.instance.time.primaryTime;
        Play("press Interact", "frames 2", "click RestButton", "wait 3", "screen");
        Assert.True(TimeMaster.instance.time.primaryTime - before >= 5 * 3600);
        Assert.Contains("5 hours later...", output.ToString());
    }
}
