/*
 * Builds units and behaviour trees in code and steps the engine loop to check the combat and tree
 * rules. A hit lowers health by its total power, a hit message filter stops it, and killing the
 * unit raises one death event. A selector moves on to its next sequence when one fails, and the
 * tree ticks the leaf it reaches once a frame.
 */
using BTree;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that combat and the enemies' behaviour trees rest on.
/// </summary>
public class UnitsAndTreesTests : GameTest {
    [Fact]
    public void HitsLowerHealthFiltersBlockThemAndZeroHealthKills() {
        var go = new GameObject("Unit");
        // The object stays inactive while components are added, so initialStats is set before the
        // components start. The Step after activating lets them take it up.
        go.SetActive(false);
        var stats = go.AddComponent<UnitStats>();
        stats.initialStats = new[] { new UnitStatValue(UnitStat.MaxHealth, 10), new UnitStatValue(UnitStat.Health, 10) };
        var unit = go.AddComponent<GameUnit>();
        go.SetActive(true);
        EngineLoop.Step();
        int deaths = 0;
        unit.deathEvent += () => deaths++;

        var hit = new HitMessage();
        hit.components.Add(new HitMessageComponent(HitMessageTag.Slash, 4));
        go.SendMessage("OnHit", hit);
        // One slash of power 4 takes health from 10 to 6, and totalPower sums the hit's
        // components.
        Assert.Equal(6f, stats.GetStat(UnitStat.Health));
        Assert.Equal(4f, hit.totalPower);

        unit.hitMessageFilters.Add(go.AddComponent<InvulnerabilityHitMessageFilter>());
        go.SendMessage("OnHit", hit);
        // With the invulnerability filter on the unit, the same hit leaves health at 6.
        Assert.Equal(6f, stats.GetStat(UnitStat.Health));

        // Run on the unit's own object with no argument, the action kills the unit and raises
        // deathEvent once.
        go.AddComponent<KillChildGameUnitsAction>().DoAction(null);
        Assert.True(unit.isDead);
        Assert.Equal(1, deaths);
    }

    /// <summary>
    /// A leaf that counts how often it is ticked and always succeeds.
    /// </summary>
    class CountingLeaf : Behavior {
        public int ticks;

        protected override BTStatus BehaviorUpdate() {
            ticks++;
            return BTStatus.Success;
        }
    }

    [Fact]
    public void SelectorTriesTheNextSequenceWhenOneFails() {
        var root = new GameObject("Root");
        root.SetActive(false);
        var tree = root.AddComponent<BehaviorTreeRoot>();
        tree.runOnStart = true;
        var selector = Child<Selector>(root.transform);
        var failing = Child<Sequence>(selector.transform);
        // This sequence fails at its first leaf, so the counting leaf after it is never reached.
        Child<BoolLeaf>(failing.transform).returnVal = false;
        var skipped = Child<CountingLeaf>(failing.transform);
        var passing = Child<Sequence>(selector.transform);
        Child<BoolLeaf>(passing.transform).returnVal = true;
        var reached = Child<CountingLeaf>(passing.transform);
        root.SetActive(true);

        // The tree starts itself through runOnStart. Three frames give the reached leaf 3 ticks,
        // one a frame, while the skipped leaf stays at 0.
        EngineLoop.Run(3);
        Assert.Equal(0, skipped.ticks);
        Assert.Equal(3, reached.ticks);
    }

    /// <summary>
    /// Adds a child object named after T, with a T component, under the given parent.
    /// </summary>
    static T Child<T>(Transform parent) where T : Component {
        var go = new GameObject(typeof(T).Name);
        go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }
}
