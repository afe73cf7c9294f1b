using System.Linq;
using UnityEngine;
using Xunit;

public class FishingTests : GameTest {
    [Fact]
    public void CastTheRodAndAFishBites() {
        EnterGame();
        string slot = SlotOf("Fishing Rod");
        // The rod to hand, then cast: the bobber flies off the dock and starts fishing.
        Play("wait 1", "click " + slot, "wait 1", "hold Fire1", "wait 0.5", "release Fire1", "frames 2");
        FishCatcher bobber = FishingMaster.instance.currentFishCatcher;
        Assert.NotNull(bobber);
        GameObject bite = null;
        bool gotAway = false;
        bobber.catchFishEvent += fish => bite = fish;
        bobber.fishGotAwayEvent += () => gotAway = true;
        // Within a minute a fish of the FishingMaster's bites; left on the line, it gets away.
        float start = Time.time;
        while (bite == null && Time.time - start < 120) {
            Play("wait 1");
        }
        Assert.Contains(bite.name, new[] { "Mackerel", "Cod" });
        Play("wait 6");
        Assert.True(gotAway);
    }
}
