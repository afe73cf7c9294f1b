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
    const string ToTheIsland = "hold Horizontal -1|wait 0.5|release Horizontal|hold Vertical 1|wait 3.5|release Vertical|hold Horizontal 1|wait 6.5|release Horizontal";

    [Fact]
    public void SpawnGroupPlacesCrabsOnTheIslandSavesTheCountAndRespawnsTheDead() {
        EnterGame();
        Play(ToTheIsland.Split('|'));
        var crabs = Units("Crab");
        Assert.Equal(3, crabs.Length);
        Assert.True(crabs.All(c => c.transform.GetVirtualPosition().y > 0.5f));
        var group = crabs[0].GetComponentInParent<SpawnGroup>();
        // Three crabs have started the swarm.
        Assert.True(EventMaster.GetEvent(GameCreatures.CrabSwarm).isActive);

        // A weapon's blow kills one; the island the player is on saves the group's lower count.
        var hit = new HitMessage();
        hit.components.Add(new HitMessageComponent(HitMessageTag.Slash, 10));
        crabs[0].SendMessage("OnHit", hit);
        Assert.True(crabs[0].isDead);
        int saved;
        Assert.True(SaveFlags.instance.GetInt("SGCount" + group.name + "0", out saved));
        Assert.Equal(2, saved);

        // An hour of game time later another crab takes its place.
        Play("wait 4");
        Assert.Equal(3, Units("Crab").Length);
        Assert.Equal(3, group.currentSpawnedCount);
    }

    [Fact]
    public void FireTrapBurnsThePlayerToDeathAndTheyWakeAgain() {
        EnterGame();
        // Into the trap: its blast of 180 is halved by the vest, and a burn sets in.
        Play("hold Horizontal -1", "wait 1.5", "release Horizontal");
        Assert.Equal(10, Health);
        Assert.Equal(1, Burns);

        // The burn ticks the last health away; the player lies dead, unable to move.
        Play("wait 4.5", "screen");
        Assert.True(Player.gameUnit.isDead);
        Assert.Contains("You died", output.ToString());
        Assert.False(Player.instance.GetComponent<CharacterMotor>().enabled);

        // The burn has ended, and they wake again at full health once the world has reloaded.
        Play("wait 3");
        WaitForLoad(session);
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
    public void EnemyHearsASneakingPlayerItCannotSeeAndComesToThem() {
        EnterGame(session, 1234);
        var enemy = Units("Raider").Single();
        var spawned = enemy.transform.position;

        // Crouched along the dock and over the gangplank to the island's shore: too hidden to be
        // seen from afar, yet heard.
        Play("press Crouch", "hold Horizontal -1", "wait 1.25", "release Horizontal", "hold Vertical 1", "wait 8.75",
            "release Vertical", "hold Horizontal 1", "wait 16", "release Horizontal", "wait 0.5");
        Assert.Null(enemy.GetComponent<AITarget>().target);
        Assert.True((enemy.transform.position - spawned).magnitude > 2);
        Assert.InRange((enemy.transform.position - Player.instance.transform.position).magnitude, 0, 2.5);
    }
}
