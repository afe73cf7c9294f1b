using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The older input registry. Each frame it reads the engine input named like each registered
/// InputActionType and calls the handlers for that press type. The registry is static, so
/// handlers may register before this Awakes; it is emptied when the instance is destroyed.
/// </summary>
public class InputMaster : MonoBehaviour {
    public static InputMaster instance;

    static Dictionary<InputActionType, Dictionary<KeyPressType, List<Action>>> _handlers = new Dictionary<InputActionType, Dictionary<KeyPressType, List<Action>>>();
    static HashSet<InputActionType> _mutedActions = new HashSet<InputActionType>();
    static bool _allMuted;

    void Awake() {
        instance = this;
    }

    void OnDestroy() {
        if (instance == this) {
            instance = null;
            _handlers.Clear();
            _mutedActions.Clear();
            _allMuted = false;
        }
    }

    void Update() {
        if (_allMuted) {
            return;
        }
        foreach (var action in new List<InputActionType>(_handlers.Keys)) {
            if (_mutedActions.Contains(action)) {
                continue;
            }
            string inputName = action.ToString();
            foreach (var pair in new List<KeyValuePair<KeyPressType, List<Action>>>(_handlers[action])) {
                if (pair.Value.Count > 0 && Input.GetButtonDown(inputName)) {
                    foreach (var handler in pair.Value.ToArray()) {
                        handler();
                    }
                }
            }
        }
    }

    /// <summary>
    /// With no press type the handler runs when the button goes down.
    /// </summary>
    public static void Register(InputActionType action, Action handler) {
        Register(action, KeyPressType.Down, handler);
    }

    /// <summary>
    /// A handler registered twice runs twice, until unregistered twice.
    /// </summary>
    public static void Register(InputActionType action, KeyPressType pressType, Action handler) {
        Dictionary<KeyPressType, List<Action>> byPressType;
        if (!_handlers.TryGetValue(action, out byPressType)) {
            byPressType = new Dictionary<KeyPressType, List<Action>>();
            _handlers[action] = byPressType;
        }
        List<Action> list;
        if (!byPressType.TryGetValue(pressType, out list)) {
            list = new List<Action>();
            byPressType[pressType] = list;
        }
        list.Add(handler);
    }

    public static void Unregister(InputActionType action, Action handler) {
        Unregister(action, KeyPressType.Down, handler);
    }

    public static void Unregister(InputActionType action, KeyPressType pressType, Action handler) {
        Dictionary<KeyPressType, List<Action>> byPressType;
        List<Action> list;
        if (_handlers.TryGetValue(action, out byPressType) && byPressType.TryGetValue(pressType, out list)) {
            list.Remove(handler);
        }
    }

    public static void Mute(InputActionType action) {
        _mutedActions.Add(action);
    }

    /// <summary>
    /// Stops every handler until UnmuteAll.
    /// </summary>
    public static void MuteAll() {
        _allMuted = true;
    }

    /// <summary>
    /// Lifts MuteAll and every single Mute.
    /// </summary>
    public static void UnmuteAll() {
        _allMuted = false;
        _mutedActions.Clear();
    }
}
