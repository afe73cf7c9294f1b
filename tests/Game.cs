using System.Linq;
using System;
using System.IO;
using Play;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine and PlayerPrefs file for each test, and a session that plays as the start program
/// does, its output kept for the test to read.
/// </summary>
public abstract class GameTest : IDisposable {
    protected readonly StringWriter output = new StringWriter();
    protected readonly Session session;
    readonly string _prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected GameTest() {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", _prefsFile);
        EngineLoop.Reset();
        PlayerPrefs.Reload();
        // The engine's shared random numbers start the same in every test.
        UnityEngine.Random.seed = 1;
        session = new Session(output);
    }

    protected string Scene {
        get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
    }

    protected void Play(params string[] lines) {
        foreach (var line in lines) {
            session.Execute(line);
        }
    }

    /// <summary>
    /// Slot 0 as the main menu's new game leaves it, made current; then the game scene loaded as the
    /// menu loads it, and frames run until the load is done (island work may be on a worker thread).
    /// </summary>
    protected static void EnterGame(Session play, int seed) {
        if (seed != 0) {
            PlayerPrefs.SetString("0Name", "Castaway");
            PlayerPrefs.SetInt("0Seed", seed);
            PlayerPrefs.SetInt("0Initialized", 0);
            PlayerPrefs.SetInt("0SaveVersion", 2);
            SaveMaster.currentSaveID = 0;
        }
        play.Start();
        SceneManager.LoadScene("DevTestScene");
        WaitForLoad(play);
    }

    /// <summary>
    /// Frames until the load is done: the island's terrain work runs on a worker thread, which takes
    /// real time however fast the frames go.
    /// </summary>
    protected static void WaitForLoad(Session play) {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        do {
            play.Execute("frames 1");
        } while (SaveMaster.isLoading && clock.Elapsed.TotalSeconds < 20);
        Assert.False(SaveMaster.isLoading);
    }

    /// <summary>
    /// The name of the inventory slot on the screen that shows the item of that title.
    /// </summary>
    protected static string SlotOf(string title) {
        return UnityEngine.Object.FindObjectsOfType<ItemSlotUI>().First(s => s.item != null && s.item.title == title && UIInput.Shown(s.gameObject)).name;
    }

    /// <summary>
    /// The pack's item of that title, or null.
    /// </summary>
    protected static Item Held(string title) {
        return Inventory.instance.items.FirstOrDefault(i => i.title == title);
    }

    /// <summary>
    /// A new run of the start program continuing the save: past the splash, Continue, and frames until
    /// the load is done.
    /// </summary>
    protected Session ContinueInANewRun() {
        EngineLoop.Reset();
        PlayerPrefs.Reload();
        var run = new Session(output);
        run.Start();
        run.Execute("press Jump");
        run.Execute("click ContinueButton");
        WaitForLoad(run);
        return run;
    }

    protected void EnterGame() {
        EnterGame(session, 0);
    }

    public void Dispose() {
        EngineLoop.Reset();
        File.Delete(_prefsFile);
    }
}
