/*
 * Checks the value-level rules that other game code builds on. RandomLibrary gives the same
 * sequence for the same place and label, a different one for another label, and values within 0 to
 * 1. Its Rand at a place changes when xOrg changes. GridPosition works as a dictionary key, with
 * its distances and cardinal text. ConditionTree keeps only the branches whose conditions pass at
 * every level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that world generation, the map and the designer trees rest on.
/// </summary>
public class FrameworkRulesTests : GameTest {
    [Fact]
    public void SeededSequencesRepeatForTheSameSeedAndPlaceOnly() {
        // Rand at a fixed place depends on xOrg, as the change to 99 further down shows, so it is
        // set to a known value before anything is drawn.
        RandomLibrary.xOrg = 1234;
        var first = RandomLibraryIterator.CreateIterator(new Vector3(10, 0, 20), "trees");
        var again = RandomLibraryIterator.CreateIterator(new Vector3(10, 0, 20), "trees");
        var other = RandomLibraryIterator.CreateIterator(new Vector3(10, 0, 20), "rocks");
        float[] a = Enumerable.Range(0, 5).Select(i => first.Next()).ToArray();
        Assert.Equal(a, Enumerable.Range(0, 5).Select(i => again.Next()).ToArray());
        // Only the label differs from the first iterator, so the label alone must change the
        // sequence.
        Assert.NotEqual(a, Enumerable.Range(0, 5).Select(i => other.Next()).ToArray());
        Assert.All(a, v => Assert.InRange(v, 0f, 1f));

        float here = RandomLibrary.Rand(3, 4);
        Assert.Equal(here, RandomLibrary.Rand(3, 4));
        RandomLibrary.xOrg = 99;
        Assert.NotEqual(here, RandomLibrary.Rand(3, 4));
    }

    [Fact]
    public void GridPositionsAreKeysWithDistancesAndCardinalText() {
        var map = new Dictionary<GridPosition, string> { { new GridPosition(3, -5), "island" } };
        Assert.Equal("island", map[new GridPosition(3, -5)]);
        // The same two numbers swapped must be a different key, so equality and hashing cannot
        // treat x and y alike.
        Assert.False(map.ContainsKey(new GridPosition(-5, 3)));

        var origin = GridPosition.zero;
        // This is a 3-4-5 triangle, so Distance is 5 and SquareDistance is 3² + 4² = 25, with no
        // square root taken.
        Assert.Equal(5f, origin.Distance(new GridPosition(3, 4)), 3);
        Assert.Equal(25, origin.SquareDistance(new GridPosition(3, 4)));
        Assert.Equal(1f, origin.GetNeighborDistance(new GridPosition(0, 1)));
        // A diagonal step costs √2, about 1.414, while a straight step such as (0, 1) costs 1.
        Assert.Equal(1.414f, origin.GetNeighborDistance(new GridPosition(1, 1)), 3);
        // Positive x reads as East and negative y as South, so (3, -5) becomes "3E, 5S".
        Assert.Equal("3E, 5S", new GridPosition(3, -5).ToStringCardinal());
    }

    [Fact]
    public void ConditionTreeDropsFailingBranchesWithAllBelowThem() {
        var tree = new GameObject("Tree").AddComponent<ConditionTree>();
        var passing = Node("Passing", tree.transform, true);
        var below = Node("Below", passing, true);
        var failing = Node("Failing", tree.transform, false);
        Node("UnderFailing", failing, true);

        // UnderFailing passes its own condition but is still left out because its parent fails.
        // The passing nodes come parent first.
        Assert.Equal(new[] { passing, below }, tree.Traverse());
    }

    /// <summary>
    /// Builds a child node whose FixedCondition always gives the passes value.
    /// </summary>
    static Transform Node(string name, Transform parent, bool passes) {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.AddComponent<FixedCondition>().doesConditionPass = passes;
        return go.transform;
    }
}
