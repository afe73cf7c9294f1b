using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs work on a worker thread, and runs what that work queues back on the main thread, from an
/// Update. Work must not touch engine objects; what it queues may. The first RunAsync creates the
/// object that runs the queue when the scene has none.
/// </summary>
public class SaltLoom : MonoBehaviour {
    public static SaltLoom instance;

    static readonly object _lock = new object();
    static readonly List<Action> _queued = new List<Action>();

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// Call from the main thread. An exception in the work is logged, and the work ends there.
    /// </summary>
    public static void RunAsync(Action work) {
        if (instance == null) {
            new GameObject("SaltLoom").AddComponent<SaltLoom>();
        }
        ThreadPool.QueueUserWorkItem(state => {
            try {
                work();
            } catch (Exception e) {
                Debug.LogError(e.ToString());
            }
        });
    }

    /// <summary>
    /// Safe from any thread; the action runs in the next Update, in the order queued; an exception
    /// in it is logged and the actions queued after it still run.
    /// </summary>
    public static void QueueOnMainThread(Action action) {
        lock (_lock) {
            _queued.Add(action);
        }
    }

    void Update() {
        Action[] actions;
        lock (_lock) {
            if (_queued.Count == 0) {
                return;
            }
            actions = _queued.ToArray();
            _queued.Clear();
        }
        foreach (var action in actions) {
            // One that fails (say, the callback of an island torn down meanwhile) is logged, and
            // the others still run.
            try {
                action();
            } catch (Exception e) {
                Debug.LogError(e.ToString());
            }
        }
    }
}
