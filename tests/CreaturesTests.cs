using Play;
using System.Linq;
using UnityEngine;
using Xunit;

public class CreaturesTests : GameTest {
    static GameUnit[] Units(string name) {
        return Object.FindObjectsOfType<GameUnit>().Where(u => u.unitName == name && !u.isDead).ToArray();
    }

    static float Health {
        get { return Player.unitStats.GetStat(UnitStat.Health); }
    }

    static int Burns {
        get { return Player.instance.GetComponentsInChildren<DamageOverTimeEffect>().Length; }
    }

    /// <summary>Along the dock and over the gangplank onto the island.</summary>
    internal const string ToTheIsland = "hold Horizontal -1|wait 0.5|release Horizontal|hold Vertical 1|wait 3.5|release Vertical|hold Horizontal 1|wait 6.5|release Horizontal";

    /// <summary>
    /// With the sword in hand on the island: the raider comes up in front of the player, who turns a little
    /// further right before each stroke, and back after three, so the blade sweeps across it, and strikes until
    /// it falls.
    /// </summary>
    void KillTheRaider() {
        var raider = Units("Raider").Single();
        Play("wait 2");
        for (int stroke = 0; stroke < 9 && !raider.isDead; stroke++) {
            Play("mouse " + (50 + 50 * (stroke % 3)) + " 0", "press Fire1", "wait 1");
        }
        Assert.True(raider.isDead);
    }

    [Fact]
    public void SpawnGroupPlacesCrabsOnTheIslandSavesTheCountAndRespawnsTheDead() {
        EnterGame();
        // The campfire kit taken from its shelf a step right, on the way.
        Play("wait 1", "click " + SlotOf("Sword"), "hold Horizontal 1", "wait 1.1", "release Horizontal", "wait 0.5", "press Interact", "frames 2",
            "hold Horizontal -1", "wait 1.1", "release Horizontal", "wait 0.5");
        Play(ToTheIsland.Split('|'));
        var crabs = Units("Crab");
        Assert.Equal(3, crabs.Length);
        Assert.True(crabs.All(c => c.transform.GetVirtualPosition().y > 0.5f));
        // Three crabs have started the swarm.
        Assert.True(EventMaster.GetEvent(GameCreatures.CrabSwarm).isActive);

        // The raider out of the way, on along the shore past a crab, turned back and crouched: walking back, the
        // crab on its rise stops the player, who looks down at it and strikes, a little further right each stroke,
        // until the sword kills it; the island the player is on saves the group's lower count.
        KillTheRaider();
        Play("mouse 0 0", "hold Horizontal 1", "wait 2.2", "release Horizontal", "wait 0.5", "mouse -300 0", "press Crouch", "hold Vertical 1", "wait 2", "release Vertical");
        for (int stroke = 0; stroke < 8 && !crabs.Any(c => c.isDead); stroke++) {
            Play("mouse " + (-300 + 70 * (stroke % 4)) + " -50", "press Fire1", "wait 1");
        }
        Assert.Contains(crabs, c => c.isDead);
        var group = crabs.Single(c => c.isDead).GetComponentInParent<SpawnGroup>();
        int saved;
        Assert.True(SaveFlags.instance.GetInt("SGCount" + group.name + "0", out saved));
        Assert.Equal(2, saved);

        // The kit placed there as a campfire and rested at: an hour of game time later another crab has taken its place.
        Play("click " + SlotOf("Campfire Kit"), "mouse 100 -150", "frames 3", "press Fire1", "frames 2");
        Play("press Interact", "frames 2", "click RestButton", "wait 1");
        Assert.Equal(3, Units("Crab").Length);
        Assert.Equal(3, group.currentSpawnedCount);
    }

    [Fact]
    public void FireTrapBurnsThePlayerToDeathAndTheyWakeAgain() {
        EnterGame();
        // Saved at the dock's start, then into the trap: its blast of 180 is halved by the vest (a trifle of
        // health has come back since), and a burn sets in, its icon shown.
        var start = Player.instance.transform.GetVirtualPosition();
        Play("click SaveButton", "click DialogYes", "hold Horizontal -1", "wait 1.5", "release Horizontal", "screen");
        Assert.InRange(Health, 10, 10.1f);
        Assert.Equal(1, Burns);
        Assert.Contains("EffectSlot0Icon: Burn", output.ToString());

        // The burn ticks the last health away and ends, its icon gone; the player lies dead, unable to move.
        output.GetStringBuilder().Clear();
        Play("wait 5", "screen");
        Assert.True(Player.gameUnit.isDead);
        Assert.Contains("You died", output.ToString());
        Assert.DoesNotContain("EffectSlot0Icon", output.ToString());
        Assert.False(Player.instance.GetComponent<CharacterMotor>().enabled);

        // The burn has ended, and they wake again at full health where they saved, once the world has reloaded.
        Play("wait 3");
        WaitForLoad(session);
        var woke = Player.instance.transform.GetVirtualPosition();
        Assert.Equal(start.x, woke.x, 1);
        Assert.Equal(start.z, woke.z, 1);
        Assert.Equal(0, Burns);
        Assert.False(Player.gameUnit.isDead);
        Assert.Equal(100, Health);
        Assert.True(Player.instance.GetComponent<CharacterMotor>().enabled);
    }

    [Fact]
    public void EnemySeesThePlayerWalksToThemOverTheIslandAndBites() {
        EnterGame();
        var enemy = Units("Raider").Single();
        var spawned = enemy.transform.position;

        // Onto the island, where the enemy waits.
        Play(ToTheIsland.Split('|'));
        Play("wait 4");
        var player = Player.instance.transform;
        Assert.Equal(player, enemy.GetComponent<AITarget>().target);
        Assert.True(enemy.GetComponent<NavUnit>().route.Count > 0);
        Assert.True((enemy.transform.position - spawned).magnitude > 0.5f);
        Assert.InRange((enemy.transform.position - player.position).magnitude, 0, 2);
        Assert.True(Health < 100);
    }

    [Fact]
    public void TheRaiderKilledByTheSwordRunsItsDeathActionsAndItsBodyIsLooted() {
        EnterGame();
        var raider = Units("Raider").Single();
        Play("wait 1", "click " + SlotOf("Sword"));

        // Onto the island, where the raider is struck down.
        Play(ToTheIsland.Split('|'));
        KillTheRaider();
        Play("screen");
        Assert.True(SaveFlags.instance.HasFlag("RaiderSlain"));
        Assert.Contains("The raider falls.", output.ToString());

        // Looked at again, its body opens in the loot window with what its pack held, all taken.
        Play("mouse 75 0", "press Interact", "frames 2");
        Assert.True(LootUI.instance.shownState);
        var pack = raider.GetComponent<LootableGameUnit>().itemContainer;
        Assert.Equal(new[] { "Berries", "Tonic" }, pack.items.Select(i => i.title).OrderBy(t => t));
        Play("click LootAllButton");
        Assert.Empty(pack.items);
        Assert.True(Held("Berries").stackSize >= 2);

        // Its mind died with it: once the last poison has worn off, no more bites (health only comes back).
        Play("wait 3");
        float health = Health;
        Play("wait 2");
        Assert.True(Health >= health);
    }

    [Fact]
    public void EnemyHearsASneakingPlayerItCannotSeeAndComesToThemAndBites() {
        // On islands of six seeds, over slopes and flats.
        foreach (int seed in new[] { 1, 1234, 3, 4, 5, 7 }) {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            UnityEngine.Random.seed = 1;
            var run = new Session(output);
            EnterGame(run, seed);
            var enemy = Units("Raider").Single();
            var spawned = enemy.transform.position;

            // Crouched along the dock and over the gangplank to the island's shore: too hidden to be
            // seen from afar, yet heard.
            foreach (var line in new[] { "press Crouch", "hold Horizontal -1", "wait 1.25", "release Horizontal", "hold Vertical 1",
                "wait 8.75", "release Vertical", "hold Horizontal 1", "wait 16", "release Horizontal", "wait 0.5" }) {
                run.Execute(line);
            }
            Assert.NotNull(enemy.GetComponent<AIHearing>().lastHeardSound);
            Assert.True((enemy.transform.position - spawned).magnitude > 2);

            // Close by, it sees them and bites.
            run.Execute("wait 2.5");
            Assert.InRange((enemy.transform.position - Player.instance.transform.position).magnitude, 0, 1.5);
            Assert.True(Health < 100);
        }
    }
}
