using System.Linq;
using Play;
using UnityEngine;
using Xunit;

public class EventsTests : GameTest {
    static bool Active(string eventName) {
        return EventMaster.GetEvent(eventName).isActive;
    }

    /// <summary>The stat each attack weakens, by phase.</summary>
    static readonly UnitStat[] Weakened = { UnitStat.Armor, UnitStat.ColdResist, UnitStat.ExplosionArmor };

    [Fact]
    public void TheDraegonsHourStartsAndEndsByTheClockAndItsPhasesRunTheirAttacks() {
        // The world loads under a full moon with the crabs swarming on the island, which the console logs.
        var console = System.Console.Out;
        var log = new System.IO.StringWriter();
        System.Console.SetOut(log);
        EnterGame();
        Play("frames 2");
        System.Console.SetOut(console);
        Assert.Contains("EVENT: FullMoon Started", log.ToString());
        Assert.Contains("EVENT: CrabSwarm Started", log.ToString());
        var draegon = Object.FindObjectOfType<DraegonBattleController>();
        Assert.False(Active(GameEvents.DraegonHour));

        // A step right to the campfire kit on its shelf, placed on the rock ahead and rested at for 2 hours: into
        // the hour, the Draegon's first phase has started its attack event,
        // which weakens the player.
        Play("wait 1", "hold Horizontal 1", "wait 1.1", "release Horizontal", "wait 0.5", "press Interact", "frames 2");
        Play("click " + SlotOf("Campfire Kit"), "frames 3", "press Fire1", "frames 2", "press Interact", "frames 2", "click RestLessButton",
            "click RestLessButton", "click RestLessButton", "click RestButton", "wait 6");
        Assert.True(Active(GameEvents.DraegonHour));
        var first = draegon.currentPhase;
        Assert.Equal(new[] { GameEvents.AttackEvents[(int)first] }, GameEvents.AttackEvents.Where(Active));
        Assert.Equal(-5f, Player.unitStats.GetStat(Weakened[(int)first]));

        // The next phase: the first one's end action ended its attack and weakness, another attack started.
        Play("wait 5");
        Assert.NotEqual(first, draegon.currentPhase);
        Assert.Equal(new[] { GameEvents.AttackEvents[(int)draegon.currentPhase] }, GameEvents.AttackEvents.Where(Active));
        Assert.Equal(0f, Player.unitStats.GetStat(Weakened[(int)first]));
        Assert.Equal(-5f, Player.unitStats.GetStat(Weakened[(int)draegon.currentPhase]));

        // Rested 5 hours more, past the hour: the event has ended, and so has the last phase with its attack.
        Play("press Interact", "frames 2", "click RestButton", "wait 5");
        Assert.False(Active(GameEvents.DraegonHour));
        Assert.DoesNotContain(GameEvents.AttackEvents, Active);
    }

    static int Crabs() {
        return Object.FindObjectsOfType<GameUnit>().Count(u => u.unitName == "Crab");
    }

    static int Blasts(string name) {
        return Object.FindObjectsOfType<Transform>().Count(t => t.name == name + "(Clone)");
    }

    [Fact]
    public void TheRunePillarByNightWakesTheAncientSkullWhosePhasesBlastItsPillarsAndSkull() {
        EnterGame();
        Assert.Equal(3, Crabs());
        // Up the dock, a right turn to the rune pillar at its edge, and Interact at it: yes. The crabs scatter.
        Play("hold Vertical 1", "wait 4", "release Vertical", "mouse 300 0", "frames 2", "hold Vertical 1", "wait 2",
            "release Vertical", "press Interact", "click DialogYes", "frames 2");
        Assert.True(Active(GameEvents.SkullAwakens));
        Assert.True(Active(GameEvents.SkullBattle));
        Assert.Equal(0, Crabs());

        // A pillar top blasts every 15 s; the skull from 45 s; two pillars at a time from the fourth round.
        Play("wait 15.5");
        Assert.Equal(new[] { 1, 0 }, new[] { Blasts("PillarExplosion"), Blasts("SkullExplosion") });
        Play("wait 30");
        Assert.Equal(new[] { 1, 1 }, new[] { Blasts("PillarExplosion"), Blasts("SkullExplosion") });
        Play("wait 15");
        Assert.Equal(new[] { 2, 0 }, new[] { Blasts("PillarExplosion"), Blasts("SkullExplosion") });
    }
}
