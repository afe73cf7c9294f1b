using System.Linq;
using Play;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests : GameTest {
    /// <summary>
    /// A new run of the program on the same PlayerPrefs file.
    /// </summary>
    Session NewRun() {
        EngineLoop.Reset();
        PlayerPrefs.Reload();
        return new Session(output);
    }

    static IslandGenerator Island() {
        return Object.FindObjectsOfType<IslandGenerator>().Single();
    }

    [Fact]
    public void EnteringTheWorldLoadsTheSlotSpawnsTheIslandAndRecentresOnTravel() {
        EnterGame(session, 1234);
        Play("screen");

        Assert.Equal(1234, RandomLibrary.xOrg);
        Assert.Equal(1, PlayerPrefs.GetInt("0Initialized"));
        Assert.True(SaveFlags.instance.HasFlag("NewGameStarted"));
        Assert.Equal(islandGenerationStage.Complete, Island().stage);
        Assert.True(Island().terrainData.GetHeights(0, 0, 33, 33).Cast<float>().Max() > 0f);
        Assert.DoesNotContain("[LoadingScreen]", output.ToString());
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Player.instance.GetComponent<CharacterMotor>().enabled);

        // Swim out from the dock: past the shift distance, the next grid line recentres the world.
        var loaded = VirtualPosition.position;
        Play("hold Vertical 1", "wait 60");
        var player = Player.instance.transform;
        var shift = VirtualPosition.position;
        Assert.NotEqual(loaded, shift);
        Assert.True(player.position.magnitude < player.GetVirtualPosition().magnitude);
        Assert.Equal(shift, Island().transform.position);
    }

    [Fact]
    public void SavingThenLoadingOrANewRunGivesBackTheSavedState() {
        EnterGame(session, 1234);
        // Saved some 7 m right of where the game starts.
        Play("hold Horizontal 1", "wait 1.75", "release Horizontal", "wait 10", "click SaveButton", "screen");
        var spot = Player.instance.transform.GetVirtualPosition();
        Assert.Contains("[Dialog]", output.ToString());
        Play("click DialogYes", "screen");
        Assert.Contains("Game Saved", output.ToString());
        double saved = TimeMaster.primaryTime;
        Assert.Equal(1, PlayerPrefs.GetInt("0HasManualSave"));

        // Unsaved, back at the start, up the dock past a grid line, where the world recentres, and back; then the load
        // button takes the game back to the save, the player to the chest.
        var offset = VirtualPosition.position;
        Play("hold Horizontal -1", "wait 1.75", "release Horizontal", "hold Vertical 1", "wait 5", "release Vertical", "wait 0.5",
            "hold Vertical -1", "wait 6.7", "release Vertical", "wait 0.5");
        Assert.NotEqual(offset, VirtualPosition.position);
        Play("click LoadButton", "click DialogYes");
        WaitForLoad(session);
        Assert.InRange(TimeMaster.primaryTime - saved, -60, 120);
        // A moment on, the player still stands there.
        Play("wait 1");
        var back = Player.instance.transform.GetVirtualPosition();
        Assert.Equal(spot.x, back.x, 1);
        Assert.Equal(spot.z, back.z, 1);
        Assert.Equal(islandGenerationStage.Complete, Island().stage);

        // A new run of the program reads back the same world.
        EnterGame(NewRun(), 0);
        Assert.InRange(TimeMaster.primaryTime - saved, -60, 120);
        Assert.Equal(1, WorldState.instance.GetInt("StoryChapter"));
        Assert.True(SaveFlags.instance.HasFlag("NewGameStarted"));
        Assert.Equal(1234, RandomLibrary.xOrg);
        var place = Player.instance.transform.GetVirtualPosition();
        Assert.Equal(spot.x, place.x, 1);
        Assert.Equal(spot.z, place.z, 1);
    }

    [Fact]
    public void TheSameSeedGivesTheSameIsland() {
        EnterGame(session, Animator.StringToHash("mangrove"));
        var heights = Island().terrainData.GetHeights(0, 0, 33, 33).Cast<float>().ToArray();
        var placed = Placed();
        // Trees, rocks, a shelter in the flattened clearing and flotsam offshore; sand and grass
        // painted on their own layers; grass and bushes grown.
        Assert.Equal(Placeholders, placed.Select(p => p.Key).Distinct());
        // The trees stand where the tree addon put them.
        var slots = Island().GetComponentInChildren<AddTreesAddon>().treePositions.Cast<AddTreesAddon.TreeLocRot>();
        Assert.Equal(slots.Where(t => t.location != Vector3.zero).Select(t => VirtualPosition.WorldToVirtual(t.location)).OrderBy(l => l.x).ThenBy(l => l.z),
            placed.Where(p => p.Key == "Tree").Select(p => p.Value).OrderBy(l => l.x).ThenBy(l => l.z));
        var paint = Island().GetComponentInChildren<PaintTerrainAddon>().splatmapData;
        Assert.Equal(3, Island().terrainData.alphamapLayers);
        Assert.Contains(1f, Enumerable.Range(0, 32).Select(i => paint[i, i, 0]));
        Assert.Contains(1f, Enumerable.Range(0, 32).Select(i => paint[i, i, 1]));
        Assert.Equal(2, Island().terrainData.detailPrototypes.Length);
        // The static spawn spot on the dock holds what the seed picked there.
        var drift = GameObject.Find("DriftSpot").transform.GetChild(0).name;

        var run = NewRun();
        EnterGame(run, 0);
        Assert.Equal(heights, Island().terrainData.GetHeights(0, 0, 33, 33).Cast<float>().ToArray());
        Assert.Equal(placed, Placed());
        Assert.Equal(drift, GameObject.Find("DriftSpot").transform.GetChild(0).name);

        // Saved 16 m up the dock and continued in a new run: the same trees, the world's offset another.
        var trees = string.Join(" ", placed.Where(p => p.Key == "Tree").Select(p => p.Value));
        foreach (var line in new[] { "hold Vertical 1", "wait 4", "release Vertical", "click SaveButton", "click DialogYes" }) {
            run.Execute(line);
        }
        ContinueInANewRun();
        Assert.Equal(trees, string.Join(" ", Placed().Where(p => p.Key == "Tree").Select(p => p.Value)));

        // Another seed's island; saved on it a few steps from the gangplank, a new run continued keeps what the
        // seed picked on the dock's spot.
        EnterGame(run = NewRun(), Animator.StringToHash("coral"));
        Assert.NotEqual(heights, Island().terrainData.GetHeights(0, 0, 33, 33).Cast<float>().ToArray());
        drift = GameObject.Find("DriftSpot").transform.GetChild(0).name;
        var path = CreaturesTests.ToTheIsland + "|hold Horizontal 1|wait 0.7|release Horizontal|click SaveButton|click DialogYes";
        foreach (var line in path.Split('|')) {
            run.Execute(line);
        }
        ContinueInANewRun();
        Assert.Equal(drift, GameObject.Find("DriftSpot").transform.GetChild(0).name);
    }

    static readonly string[] Placeholders = { "Flotsam", "Rock", "Shelter", "Tree" };

    /// <summary>
    /// What the island's tree placed, by name and place in the world, once the frames that instantiate
    /// them have run.
    /// </summary>
    System.Collections.Generic.KeyValuePair<string, Vector3>[] Placed() {
        Play("frames 3");
        return Object.FindObjectsOfType<Transform>().Where(t => t.name.EndsWith("(Clone)"))
            .Select(t => new System.Collections.Generic.KeyValuePair<string, Vector3>(t.name.Replace("(Clone)", ""), t.GetVirtualPosition()))
            .Where(p => Placeholders.Contains(p.Key)).OrderBy(p => p.Key).ToArray();
    }
}
