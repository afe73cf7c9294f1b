using Play;
using UnityEngine;
using Xunit;

public class BoatsTests : GameTest {
    static Transform Boat {
        get { return BoatMaster.instance.GetSpawnedBoatByID(GameBoats.BoatID).transform; }
    }

    static Transform Me {
        get { return Player.instance.transform; }
    }

    static bool OnBoard {
        get { var p = Boat.InverseTransformPoint(Me.position); return Mathf.Abs(p.x) < 1.5f && Mathf.Abs(p.z) < 3f && p.y > 0.5f; }
    }

    /// <summary>How far the boat turns to starboard in the seconds given (the sine of the angle).</summary>
    float Turn(string seconds) {
        var heading = Boat.forward;
        Play("wait " + seconds);
        return Vector3.Cross(heading, Boat.forward).y;
    }

    [Fact]
    public void PlaceBoardRowSailSteerAndReloadTheBoat() {
        // Along the dock, the boat refused on its planks, then placed from the pack on the water just past its
        // end, looking down at it.
        EnterGame(session, 1);
        Play("wait 1", "hold Vertical 1", "wait 9", "release Vertical", "wait 0.5");
        Play("click " + SlotOf("Boat"), "mouse 0 -200", "frames 3", "press Fire1", "frames 2");
        Assert.True(Vector3.Distance(Boat.position, Me.position) > 5);
        Play("mouse 0 -87", "frames 3", "press Fire1", "wait 1");
        Assert.InRange(Boat.position.z - Me.position.z, 5, 6.5);
        Assert.True(Inventory.instance.ContainsItem(GameBoats.boatItemPrefab.GetComponent<Item>()));

        // Looking up, Interact at its stern post boards it from the dock: the OnBoat event starts, and aboard
        // the player fishes better.
        Assert.False(EventMaster.GetEvent(GameEvents.OnBoat).isActive);
        Play("mouse 0 0", "press Interact", "wait 0.5");
        Assert.True(OnBoard);
        Assert.True(EventMaster.GetEvent(GameEvents.OnBoat).isActive);
        Assert.Equal(1f, Player.unitStats.GetStat(UnitStat.Fishing));

        // Turned to the oar on the port side and looking down at it, Interact held while Horizontal turns it rows.
        var before = Boat.position;
        Play("mouse -300 -143", "hold Interact", "hold Horizontal 1", "wait 3", "release Horizontal", "release Interact");
        Assert.True(Vector3.Dot(Boat.position - before, Boat.forward) > 1);
        Assert.True(OnBoard);

        // Over the starboard side into the sea, then back aboard: Interact at the hull above, swimming.
        Play("mouse 300 0", "hold Vertical 1", "wait 0.8", "release Vertical", "wait 1");
        Assert.True(PlayerSwim.instance.inWater);
        Play("mouse -300 40", "press Interact", "wait 0.5");
        Assert.True(OnBoard);

        // Interact at the mast raises the sail; a step right to the wheel, held with Interact while turning
        // left, steers to port, and turning right to starboard, with the player still at the wheel.
        Play("mouse 0 0", "press Interact", "wait 4");
        Assert.True(Boat.GetComponentInChildren<Sail>().isRaised);
        Assert.True(Vector3.Distance(Boat.position, before) > 5);
        Play("hold Horizontal 1", "wait 0.3", "release Horizontal", "hold Interact", "hold Horizontal -1", "wait 1", "release Horizontal", "release Interact");
        Assert.True(Turn("2") < -0.1f);
        Play("hold Interact", "hold Horizontal 1", "wait 2", "release Horizontal", "release Interact");
        Assert.True(Turn("2") > 0.1f);
        Assert.True(OnBoard);

        // Out past the square's edge the world recentres on the player within two minutes; saved there, and in a
        // new run the boat and the player are back where they were.
        var world = VirtualPosition.instance.transform.position;
        for (int i = 0; i < 1500 && VirtualPosition.instance.transform.position == world; i++) {
            Play("frames 5");
        }
        Assert.NotEqual(world, VirtualPosition.instance.transform.position);
        Play("click SaveButton", "click DialogYes");
        Vector3 boat = Boat.GetVirtualPosition(), me = Me.GetVirtualPosition();
        EngineLoop.Reset();
        PlayerPrefs.Reload();
        EnterGame(new Session(output), 0);
        Play("wait 1");
        Assert.True(Vector3.Distance(boat, Boat.GetVirtualPosition()) < 0.3f);
        Assert.True(Vector2.Distance(new Vector2(me.x, me.z), new Vector2(Me.GetVirtualPosition().x, Me.GetVirtualPosition().z)) < 0.5f);
        Assert.True(OnBoard);
    }

    [Fact]
    public void RightTheWashedUpBoatAndPushItOff() {
        // A new game's boat lies hull-up on the sandbank by the dock: along the dock, then left off it onto the
        // sand, up to the boat, looking down at its hull.
        EnterGame(session, 1);
        Play("wait 1", "hold Vertical 1", "wait 6", "release Vertical", "mouse -300 0", "hold Vertical 1", "wait 3.25", "release Vertical");
        Play("mouse -300 -100", "wait 0.5");
        Assert.True(Boat.up.y < -0.9f);

        // Interact rights it where it lies.
        Play("press Interact", "wait 2");
        Assert.True(Boat.up.y > 0.9f);
        Assert.True(Boat.position.y > 0.8f);

        // From the sand a step right of the way up, Interact pushes it; a step after it and back left, in line
        // with the mast, and a second push at the hull's middle sends it off into the sea, where it floats
        // upright, its sail still down.
        float x = Boat.position.x;
        Play("hold Horizontal 1", "wait 0.3", "release Horizontal", "press Interact", "wait 1");
        Assert.True(Boat.position.x < x - 1);
        Play("hold Vertical 1", "wait 0.6", "release Vertical", "hold Horizontal -1", "wait 0.2", "release Horizontal", "wait 0.5", "press Interact", "wait 6");
        Assert.False(Boat.GetComponentInChildren<Sail>().isRaised);
        Assert.InRange(Boat.position.y, -0.5f, 0.5f);
        Assert.True(Boat.up.y > 0.9f);
    }
}
