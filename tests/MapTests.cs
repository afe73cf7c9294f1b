using System.Linq;
using Play;
using UnityEngine;
using Xunit;

public class MapTests : GameTest {
    [Fact]
    public void AnIslandAddedMarkedAndScrolledOnTheMapIsSavedOnCloseAndReloaded() {
        EnterGame(session, 1234);
        // The mouse over the third cell east of the centre, where the add-island button follows it.
        Play("click OpenMapButton", "mouse 100 0", "click AddIslandButton(Clone)", "click MarkButton(Clone)", "screen");
        Assert.Contains("[NodeEditPanel]", output.ToString());
        Assert.Contains("IslandLocLabel: (3, 0)", output.ToString());
        var grid = Object.FindObjectOfType<UI.GridController>();
        Assert.Equal(new[] { "Treasure" }, grid.GetNodeAt(3, 0).mapNode.marks);

        float width = grid.nodeWidth;
        Play("click ZoomInButton", "click MapRightButton");
        Assert.True(grid.nodeWidth > width);
        Assert.Equal(1, grid.globalOffsetX);
        Play("type MapXField 3", "type MapYField 0", "click MapJumpButton");
        Assert.Equal(Vector3.zero, grid.GetNodeAt(3, 0).rectTransform.localPosition);
        Play("click CloseMapButton", "quit");

        // The program quits, writing PlayerPrefs; in a new run the map shows the marked island again.
        EngineLoop.Reset();
        PlayerPrefs.Reload();
        EnterGame(new Session(output), 0);
        Play("click OpenMapButton");
        grid = Object.FindObjectOfType<UI.GridController>();
        Assert.Equal(new[] { "Treasure" }, grid.GetNodeAt(3, 0).mapNode.marks);
        Assert.Single(grid.nodes);
    }

    [Fact]
    public void BeaconsMarkTheIslandsFoundNearThePlayerAndFollowTheirGridCell() {
        EnterGame(session, 1234);
        var beacons = BeaconMaster.instance;
        Assert.Equal(new[] { GridPosition.zero }, beacons.beaconPositionsOld);
        Assert.Single(beacons.currentBeacons);
        Assert.Equal(OceanMaster.seaLevel + beacons.seaLevelOffset, beacons.currentBeacons[0].transform.GetVirtualPosition().y, 3);

        // Swimming out of the search radius: on the new grid cell the home island is no longer found.
        Play("hold Vertical 1", "wait 60");
        Assert.Empty(beacons.beaconPositionsOld);
    }
}
