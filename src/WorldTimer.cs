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
