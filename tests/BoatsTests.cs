using Play;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BoatsTests : GameTest {
    static Transform Boat {
        get { return BoatMaster.instance.GetSpawnedBoatByID(GameBoats.BoatID).transform; }
    }

    [Fact]
    public void BoardSailSteerAndReloadTheBoatByTheDock() {
        // A new game: the boat lies afloat past the dock's end, and its item is in the pack.
        EnterGame(session, 1);
        Play("wait 2");
        Assert.InRange(Boat.position.y, -0.5f, 0.5f);
        Assert.True(Inventory.instance.ContainsItem(GameBoats.boatItemPrefab.GetComponent<Item>()));

        // Along the dock to its end, Interact at the boat's stern post boards it.
        Play("hold Vertical 1", "wait 9", "release Vertical", "wait 0.5", "press Interact", "wait 0.5");
        Assert.True(Vector3.Distance(Player.instance.transform.position, Boat.Find("Deck").position) < 0.5f);

        // Interact at the mast raises the sail; wind and sail carry the boat and its rider forward.
        float z = Boat.position.z;
        Play("press Interact", "wait 4");
        Assert.True(Boat.GetComponentInChildren<Sail>().isRaised);
        Assert.True(Boat.position.z > z + 1f);
        Assert.True(Player.instance.transform.position.z > z);

        // A step right to the wheel, held with Interact while turning left: the rudder turns the boat to port.
        Play("hold Horizontal 1", "wait 0.3", "release Horizontal", "hold Interact", "hold Horizontal -1", "wait 0.5", "release Horizontal", "release Interact", "wait 3");
        Assert.True(Boat.forward.x < -0.05f);
        Assert.True(Vector3.Distance(Player.instance.transform.position, Boat.Find("Deck").position) < 1.5f);

        // Saved, and the scene loaded again: the boat is back where it was saved.
        Play("click SaveButton", "click DialogYes");
        Vector3 saved = Boat.GetVirtualPosition();
        Vector3 heading = Boat.forward;
        SceneManager.LoadScene("DevTestScene");
        WaitForLoad(session);
        Assert.True(Vector3.Distance(saved, Boat.GetVirtualPosition()) < 0.1f);
        Assert.True(Vector3.Distance(heading, Boat.forward) < 0.01f);
    }
}
