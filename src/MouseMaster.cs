using System;
using UnityEngine;

/// <summary>
/// Locks and frees the cursor, and tells listeners when the lock state changes. The cursor starts
/// free, as the engine starts it.
/// </summary>
public class MouseMaster : MonoBehaviour {
    public static MouseMaster instance;

    /// <summary>
    /// Raised only when the state changes, not on a lock or unlock that changes nothing.
    /// </summary>
    public event Action lockEvent;
    public event Action unlockEvent;

    static bool _isMouseLocked;
    public static bool isMouseLocked {
        get { return _isMouseLocked; }
    }

    void Awake() {
        instance = this;
    }

    public static void LockMouse() {
        SetMouseLock(true);
    }

    public static void UnlockMouse() {
        SetMouseLock(false);
    }

    public static void ToggleMouseLock() {
        SetMouseLock(!_isMouseLocked);
    }

    static void SetMouseLock(bool locked) {
        Cursor.lockState = locked ? CursorLockMode.Locked : CursorLockMode.None;
        Cursor.visible = !locked;
        if (locked == _isMouseLocked) {
            return;
        }
        _isMouseLocked = locked;
        if (instance != null) {
            Action handler = locked ? instance.lockEvent : instance.unlockEvent;
            if (handler != null) {
                handler();
            }
        }
    }

    /// <summary>
    /// Stops the player's view from following the mouse, for controls that read the mouse
    /// themselves, such as the ship's wheel.
    /// </summary>
    public static void LockMouseLook() {
        Player.instance.SetMouseLookStates(false);
    }

    public static void UnlockMouseLook() {
        Player.instance.SetMouseLookStates(true);
    }
}
