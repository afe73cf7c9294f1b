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
        // Round the rock and along the dock until the world recentres, and back: the campfire stays where it was put.
        var put = placed.GetVirtualPosition();
        var world = VirtualPosition.instance.transform.position;
        Play("hold Horizontal -1", "wait 1", "release Horizontal", "hold Vertical 1", "wait 2.5", "release Vertical");
        for (int i = 0; i < 1500 && VirtualPosition.instance.transform.position == world; i++) {
            Play("frames 5");
        }
        Assert.NotEqual(world, VirtualPosition.instance.transform.position);
        Play("hold Vertical -1", "wait 3.3", "release Vertical", "hold Horizontal 1", "wait 1", "release Horizontal", "wait 0.5");
        Assert.True(Vector3.Distance(put, placed.GetVirtualPosition()) < 0.1f);
        var offset = placed.transform.position - Player.instance.transform.position;

        // Saved and loaded back: a new campfire in the same place beside the player.
        Play("click SaveButton", "click DialogYes", "click LoadButton", "click DialogYes");
        WaitForLoad(session);
        var loaded = Object.FindObjectsOfType<Campfire>().Single();
        Assert.NotSame(placed, loaded);
        Assert.True(Vector3.Distance(offset, loaded.transform.position - Player.instance.transform.position) < 0.1f);

        // Resting at it for the 5 hours offered: the rest takes under a second, and passes those hours
        // within ten minutes.
        Play("press Interact", "frames 2");
        double before = TimeMaster.instance.time.primaryTime;
        Play("click RestButton", "wait 1");
        Assert.InRange(TimeMaster.instance.time.primaryTime - before, 5 * 3600 - 600, 5 * 3600 + 600);
        Play("wait 2", "screen");
        Assert.Contains("5 hours later...", output.ToString());

        // Saved, and in a new run the campfire is where it was put.
        Play("click SaveButton", "click DialogYes", "quit");
        EngineLoop.Reset();
        PlayerPrefs.Reload();
        EnterGame(new global::Play.Session(output), 0);
        var again = Object.FindObjectsOfType<Campfire>().Single();
        Assert.True(Vector3.Distance(put, again.GetVirtualPosition()) < 0.1f);
        // It has burnt the 5 hours rested at it, not started its 24 hours again.
        Assert.InRange(again.campfireTimer.elapsedTime.primaryTime, 5 * 3600 - 600, 5 * 3600 + 600);
    }

    static Transform Boat {
        get { return BoatMaster.instance.GetSpawnedBoatByID(global::Play.GameBoats.BoatID).transform; }
    }

    static int Count(string title) {
        return Inventory.instance.inactiveItemContainer.items.Where(i => i.title == title).Sum(i => i.stackSize);
    }

    static Transform Torch {
        get { return Object.FindObjectsOfType<RotPosSavable>().SingleOrDefault(t => t.prefab == SavablePrefabs.Torch)?.transform; }
    }

    [Fact]
    public void SleepSetDownFirewoodFloatATorchAndUpgradeTheBoat() {
        // A few steps along the dock and turned right to the hammock, Interact there passes six hours.
        EnterGame(session, 1);
        Play("wait 1", "hold Vertical 1", "wait 2.4", "release Vertical", "mouse 300 0", "frames 2");
        double before = TimeMaster.instance.time.primaryTime;
        Play("press Interact", "wait 2", "screen");
        Assert.InRange(TimeMaster.instance.time.primaryTime - before, 6 * 3600 - 600, 6 * 3600 + 600);
        Assert.Contains("6 hours later...", output.ToString());

        // Turned a little left to the firewood just past the hammock, then set down from the pack as a campfire
        // on the dock, looking down.
        Play("mouse 150 0", "press Interact", "frames 2");
        Play("click " + SlotOf("Firewood"), "mouse 150 -100", "frames 3", "press Fire1", "frames 2");
        Assert.Equal(0, Count("Firewood"));
        Assert.InRange(Object.FindObjectsOfType<Campfire>().Single().transform.position.y, 0.9f, 1.1f);

        // Along the dock, the torch taken from its post on the right at the end, then placed from the pack on
        // the water ahead and to the right.
        Play("mouse 0 0", "hold Vertical 1", "wait 6.6", "release Vertical", "wait 0.5", "mouse 200 0", "press Interact", "frames 2");
        Play("click " + SlotOf("Float Torch"), "mouse 150 -60", "frames 3", "press Fire1", "frames 2");
        Assert.InRange(Torch.position.y, -0.5f, 0.5f);
        Assert.Equal(0, Count("Float Torch"));

        // The rack taken from its post on the left; the boat placed past the dock's end and boarded; the rack
        // put on its deck ahead, looking down.
        Play("mouse -200 0", "press Interact", "mouse 0 0", "click " + SlotOf("Boat"), "mouse 0 -87", "frames 3", "press Fire1", "wait 1", "mouse 0 0", "press Interact", "wait 0.5");
        Play("click " + SlotOf("Boat Rack"), "mouse 0 -200", "frames 3", "press Fire1", "wait 0.5");
        Assert.NotNull(Boat.GetComponentInChildren<ObjectUpgrade>());
        Assert.Equal(0, Count("Boat Rack"));

        // Looking at its shelf, Interact puts the tonic on it, takes it off and puts it back.
        Play("mouse 0 -100", "press Interact", "frames 2");
        Assert.Equal(0, Count("Tonic"));
        Play("press Interact", "frames 2");
        Assert.Equal(1, Count("Tonic"));
        Play("press Interact", "frames 2");

        // Saved and loaded: the torch floats where it was, the rack is on the boat with the tonic on its shelf.
        var torch = Torch.GetVirtualPosition();
        Play("click SaveButton", "click DialogYes", "click LoadButton", "click DialogYes");
        WaitForLoad(session);
        Assert.True(Vector3.Distance(torch, Torch.GetVirtualPosition()) < 0.1f);
        Assert.Single(Object.FindObjectsOfType<Campfire>());
        Assert.True(Boat.GetComponentInChildren<SpecificItemHolder>().itemPlaced);
        Assert.Equal(0, Count("Tonic"));

        // Still aboard and looking at the shelf, the tonic taken off it; then Interact held at the rack's
        // frame takes the rack off, back into the pack, once held long enough.
        Play("press Interact", "frames 2");
        Assert.Equal(1, Count("Tonic"));
        Play("mouse 0 -200", "hold Interact", "wait 0.5", "release Interact");
        Assert.NotNull(Boat.GetComponentInChildren<ObjectUpgrade>());
        Play("hold Interact", "wait 1.2", "release Interact", "frames 2");
        Assert.Null(Boat.GetComponentInChildren<ObjectUpgrade>());
        Assert.Equal(1, Count("Boat Rack"));
    }
}
