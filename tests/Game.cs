using System;
using System.IO;
using Play;
using UnityEngine;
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

    public void Dispose() {
        EngineLoop.Reset();
        File.Delete(_prefsFile);
    }
}
