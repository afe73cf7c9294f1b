using System.Linq;
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest {
    [Fact]
    public void AnIslandAddedMarkedNotedAndScrolledOnTheMapIsSavedAndReloaded() {
        EnterGame(session, 1234);
        // The mouse over the third cell east of the centre, where the add-island button follows it.
        Play("click OpenMapButton", "mouse 100 0", "click AddIslandButton(Clone)", "click MarkButton(Clone)", "screen");
        Assert.Contains("[NodeEditPanel]", output.ToString());
        Assert.Contains("IslandLocLabel: (3, 0)", output.ToString());
        var grid = Object.FindObjectOfType<UI.GridController>();
        Assert.Equal(new[] { "Treasure" }, grid.GetNodeAt(3, 0).mapNode.marks);

        // The island's notes open in the journal, where the player writes a line.
        Play("click MapNotesButton", "type JournalNoteField Gold under the palm", "click JournalWriteButton", "screen");
        Assert.Contains("JournalLineText: Gold under the palm", output.ToString());
        Play("click JournalCloseButton");

        float width = grid.nodeWidth;
        Play("click ZoomInButton", "click MapRightButton");
        Assert.True(grid.nodeWidth > width);
        Assert.Equal(1, grid.globalOffsetX);
        Play("type MapXField 3", "type MapYField 2", "click MapJumpButton");
        Assert.Equal(new Vector3(0, -2 * grid.nodeHeight, 0), grid.GetNodeAt(3, 0).rectTransform.localPosition);
        Play("click CloseMapButton", "click SaveButton", "click DialogYes", "quit");

        // The program quits, writing PlayerPrefs; in a new run the map shows the marked island where
        // it was left, with its notes.
        EngineLoop.Reset();
        PlayerPrefs.Reload();
        EnterGame(new Session(output), 0);
        Play("click OpenMapButton");
        grid = Object.FindObjectOfType<UI.GridController>();
        Assert.Equal(new[] { 3, 2 }, new[] { grid.globalOffsetX, grid.globalOffsetY });
        Assert.Equal(new[] { "Treasure" }, grid.GetNodeAt(3, 0).mapNode.marks);
        Assert.Single(grid.nodes);
        output.GetStringBuilder().Clear();
        Play("click GridNode(Clone)", "screen");
        Assert.Contains("MapNotesMarkLabel: Notes written", output.ToString());
        Play("click MapNotesButton", "screen");
        Assert.Contains("JournalLineText: Gold under the palm", output.ToString());

        // By gamepad, the map opens on its pick button, pressed with A; then the D-pad shifts the
        // grid, the right stick zooms it, X jumps it home and A marks the island under the cursor.
        Play("click JournalCloseButton", "click CloseMapButton", "press DPadHorizontal", "click OpenMapButton");
        Play(Pad(0, "Submit"));
        Play("press DPadHorizontal", "press DPadVertical");
        Assert.Equal(new[] { 4, 3 }, new[] { grid.globalOffsetX, grid.globalOffsetY });
        width = grid.nodeWidth;
        Play("press Vertical2");
        Assert.True(grid.nodeWidth > width);
        Play(Pad(2, "Fire3"));
        Assert.Equal(new[] { 0, 0 }, new[] { grid.globalOffsetX, grid.globalOffsetY });
        Play(Pad(0, "Submit"));
        Assert.NotNull(grid.GetNodeAt(0, 0));
        Assert.Equal(grid.GetNodeAt(0, 0), grid.selectedGridNode);
        // Picking again, A over the island three cells east selects it, and the panel shows its place.
        output.GetStringBuilder().Clear();
        Play("click MapGamepadPickButton", "press DPadHorizontal", "press DPadHorizontal", "press DPadHorizontal");
        Play(Pad(0, "Submit"));
        Play("screen");
        Assert.Equal(grid.GetNodeAt(3, 0), grid.selectedGridNode);
        Assert.Contains("IslandLocLabel: (3, 0)", output.ToString());
        // Picking over that island, X jumps home and A selects the island there.
        Play("click MapGamepadPickButton");
        Play(Pad(2, "Fire3"));
        Play(Pad(0, "Submit"));
        Assert.Equal(grid.GetNodeAt(0, 0), grid.selectedGridNode);
        // A move of the mouse while picking hands the map back to it; closed, the map takes no D-pad.
        Play("click MapGamepadPickButton", "mouse 100 100");
        Assert.True(GameObject.Find("CloseMapButton").GetComponent<UIElement>().shownState);
        Play("click CloseMapButton", "press DPadHorizontal");
        Assert.Equal(new[] { 0, 0 }, new[] { grid.globalOffsetX, grid.globalOffsetY });
    }

    /// <summary>
    /// A gamepad button: its key held while the input it feeds is pressed.
    /// </summary>
    static string[] Pad(int button, string input) {
        return new[] { "hold JoystickButton" + button, "press " + input, "release JoystickButton" + button };
    }

    static bool Over(GameObject beacon, Vector2 place) {
        var position = beacon.transform.GetVirtualPosition();
        return (new Vector2(position.x, position.z) - place).magnitude < 0.01f;
    }

    [Fact]
    public void APickedUpMapNamesAnIslandThatABeaconStandsOverAsTheWorldRecentres() {
        EnterGame(session, 1234);
        // The sword taken in hand makes room in the pack; a step right to the shelf, the map picked
        // up, then inspected with a right click on its slot.
        Play("wait 1", "click " + SlotOf("Sword"), "hold Horizontal 1", "wait 0.5", "release Horizontal", "wait 0.5", "press Interact", "frames 2");
        int slot = int.Parse(SlotOf("Treasure Map").Substring("InventorySlot".Length));
        Play("mouse " + (100 + 70 * slot) + " 100", "press Mouse1");
        string text = GameObject.Find("InspectDescription").GetComponent<Text>().text;
        var match = System.Text.RegularExpressions.Regex.Match(text, @"an island at location \((-?\d+), (-?\d+)\)");
        Assert.True(match.Success, text);
        Assert.Contains("It lies beyond the horizon", text);
        var island = new GridPosition(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value));

        // A beacon stands over the island's middle, and keeps its place in the world as the player
        // turns back to the open sea, swims and the world recentres.
        var cell = IslandPlacement.instance.gridSquareSize;
        var centre = new Vector2(island.x * cell + cell / 2, island.y * cell + cell / 2);
        var beacon = BeaconMaster.instance.currentBeacons.Single(b => Over(b, centre));
        var shift = VirtualPosition.position;
        Play("mouse 0 0", "hold Vertical 1", "wait 20");
        Assert.NotEqual(shift, VirtualPosition.position);
        Assert.True(Over(beacon, centre));
    }
}
