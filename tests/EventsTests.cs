using System.Linq;
using Play;
using UnityEngine;
using Xunit;

public class EventsTests : GameTest {
    static bool Active(string eventName) {
        return EventMaster.GetEvent(eventName).isActive;
    }

    [Fact]
    public void TheDraegonsHourStartsAndEndsByTheClockAndItsPhasesRunTheirAttacks() {
        EnterGame();
        var draegon = Object.FindObjectOfType<DraegonBattleController>();
        Assert.False(Active(GameEvents.DraegonHour));

        // Into the hour: the Draegon's first phase has started its attack event.
        Play("wait 4");
        Assert.True(Active(GameEvents.DraegonHour));
        var first = draegon.currentPhase;
        Assert.Equal(new[] { GameEvents.AttackEvents[(int)first] }, GameEvents.AttackEvents.Where(Active));

        // The next phase: the first one's end action ended its attack, another attack started.
        Play("wait 5");
        Assert.NotEqual(first, draegon.currentPhase);
        Assert.Equal(new[] { GameEvents.AttackEvents[(int)draegon.currentPhase] }, GameEvents.AttackEvents.Where(Active));

        // Past the hour: the event has ended, and so has the last phase with its attack.
        Play("wait 5");
        Assert.False(Active(GameEvents.DraegonHour));
        Assert.DoesNotContain(GameEvents.AttackEvents, Active);
    }
}
