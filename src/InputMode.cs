using System;
using UnityEngine;

/// <summary>
/// Tells whether the player is on a gamepad or on mouse and keyboard: a gamepad button or stick
/// switches to gamepad, a key, a mouse button or a mouse move switches back. Listeners hear each
/// switch with the new gamepad state.
/// </summary>
public class InputMode : MonoBehaviour {
    public static InputMode instance;

    /// <summary>
    /// Set to Gui while an animated GUI window is open.
    /// </summary>
    public static InputModeType mode;

    static bool _usingGamepad;
    public static bool usingGamepad {
        get { return _usingGamepad; }
    }

    public event Action<bool> gamepadActiveStateChangedEvent;

    [Tooltip("Engine axes fed only by a gamepad.")]
    public string[] gamepadAxes = { "DPadHorizontal", "DPadVertical" };
    [Tooltip("Axis size past which a gamepad axis counts as used.")]
    public float deadZone = 0.5f;

    Vector3 _lastMousePosition;

    void Awake() {
        instance = this;
        _lastMousePosition = Input.mousePosition;
    }

    void Update() {
        if (GamepadUsed()) {
            SetUsingGamepad(true);
        } else if (MouseOrKeyboardUsed()) {
            SetUsingGamepad(false);
        }
        _lastMousePosition = Input.mousePosition;
    }

    bool GamepadUsed() {
        for (KeyCode key = KeyCode.JoystickButton0; key <= KeyCode.JoystickButton19; key++) {
            if (Input.GetKey(key)) {
                return true;
            }
        }
        foreach (string axis in gamepadAxes) {
            if (Mathf.Abs(Input.GetAxisRaw(axis)) > deadZone) {
                return true;
            }
        }
        return false;
    }

    bool MouseOrKeyboardUsed() {
        return Input.anyKeyDown || Input.mousePosition != _lastMousePosition;
    }

    void SetUsingGamepad(bool value) {
        if (value == _usingGamepad) {
            return;
        }
        _usingGamepad = value;
        if (gamepadActiveStateChangedEvent != null) {
            gamepadActiveStateChangedEvent(value);
        }
    }
}
