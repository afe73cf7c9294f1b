using System;
using UnityEngine;

/// <summary>
/// Counts game time (TimeMaster's clock, so waits and rests count too) up to a length, and raises
/// onTimerEnd once when it gets there. Counts nothing while paused.
/// </summary>
public class WorldTimer : MonoBehaviour {
    public bool paused;
    public TimeObject timerLength = new TimeObject();
    public TimeObject elapsedTime = new TimeObject();

    public event Action onTimerEnd;

    bool _ended;

    /// <summary>
    /// Length in game seconds; the elapsed time starts again at 0.
    /// </summary>
    public void InitTimer(float seconds) {
        InitTimer(new TimeObject((double)seconds));
    }

    public void InitTimer(TimeObject length) {
        timerLength = length;
        elapsedTime = new TimeObject();
        _ended = false;
    }

    /// <summary>
    /// 0 at the start, 1 at the end.
    /// </summary>
    public float percentComplete {
        get {
            if (timerLength.primaryTime <= 0) {
                return 1;
            }
            return Mathf.Clamp01((float)(elapsedTime.primaryTime / timerLength.primaryTime));
        }
    }

    /// <summary>
    /// Keeps the length, the time counted so far and the pause state under the prefix.
    /// </summary>
    public void Save(string prefix) {
        PlayerPrefs.SetFloat(prefix + "length", (float)timerLength.primaryTime);
        PlayerPrefs.SetFloat(prefix + "elapsed", (float)elapsedTime.primaryTime);
        PlayerPrefs.SetInt(prefix + "paused", paused ? 1 : 0);
    }

    public void Load(string prefix) {
        if (!PlayerPrefs.HasKey(prefix + "length")) {
            return;
        }
        InitTimer(PlayerPrefs.GetFloat(prefix + "length"));
        elapsedTime = new TimeObject((double)PlayerPrefs.GetFloat(prefix + "elapsed"));
        paused = PlayerPrefs.GetInt(prefix + "paused") == 1;
    }

    public void DeleteSave(string prefix) {
        PlayerPrefs.DeleteKey(prefix + "length");
        PlayerPrefs.DeleteKey(prefix + "elapsed");
        PlayerPrefs.DeleteKey(prefix + "paused");
    }

    void Update() {
        if (paused || _ended) {
            return;
        }
        // A new object each frame, so a TimeObject handed out for saving keeps its value.
        elapsedTime = new TimeObject(elapsedTime.primaryTime + TimeMaster.deltaTime.primaryTime);
        if (elapsedTime.primaryTime >= timerLength.primaryTime) {
            _ended = true;
            if (onTimerEnd != null) {
                onTimerEnd();
            }
        }
    }
}
