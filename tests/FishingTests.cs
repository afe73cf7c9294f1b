using System.Linq;
using UnityEngine;
using Xunit;

public class FishingTests : GameTest {
    static int Fish() {
        return Inventory.instance.items.Where(i => i.title == "Mackerel" || i.title == "Cod").Sum(i => i.stackSize);
    }

    /// <summary>Game time passes until the bobber swims off with a bite, or is gone; two minutes at most.</summary>
    void WaitForBiteOrGone(FishCatcher bobber) {
        float start = Time.time;
        while (bobber && !bobber.GetComponent<RandomMovementAwayFromTransform>().enabled && Time.time - start < 120) {
            Play("wait 1");
        }
    }

    [Fact]
    public void CastOffTheDockAndTakeTheFishThenLetOneGetAway() {
        EnterGame();
        // The rod to hand and a short cast down onto the dock's planks: no fish bites there in two minutes.
        Play("wait 1", "click " + SlotOf("Fishing Rod"), "wait 1", "mouse 0 -60", "press Fire1", "wait 2");
        FishCatcher bobber = FishingMaster.instance.currentFishCatcher;
        Assert.True(bobber.transform.position.y > 0.9f);
        WaitForBiteOrGone(bobber);
        Assert.False(bobber.GetComponent<RandomMovementAwayFromTransform>().enabled);

        // Reeled in, turned about to the sea off the dock's near end, and cast: the bobber floats in the sea.
        Play("press Fire1", "mouse 600 0", "hold Fire1", "wait 0.5", "release Fire1", "wait 2");
        bobber = FishingMaster.instance.currentFishCatcher;
        Assert.True(bobber.transform.position.y < 0.5f);

        // A fish bites within two minutes, and Fire1 takes it into the pack; the rod stays in hand.
        WaitForBiteOrGone(bobber);
        Play("press Fire1", "frames 2");
        Assert.Equal(1, Fish());
        Assert.False(bobber);
        Assert.Contains(Inventory.instance.activeItemContainer.items, i => i.title == "Fishing Rod");

        // Cast again and left alone, the fish bites and gets away: the bobber comes in with nothing.
        Play("hold Fire1", "wait 0.5", "release Fire1", "wait 2");
        bobber = FishingMaster.instance.currentFishCatcher;
        WaitForBiteOrGone(bobber);
        Assert.True(bobber);
        Play("wait 6");
        Assert.False(bobber);
        Assert.Equal(1, Fish());
    }
}
