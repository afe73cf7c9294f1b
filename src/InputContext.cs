using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A layer of input handlers. SaltInputManager offers each input to the contexts on its stack from
/// the top down; the first context that registered the command takes it, even with a null
/// handler, so lower contexts never see it.
/// </summary>
public class InputContext : MonoBehaviour {
    class Registration {
        public InputPressType pressType;
        public Action<InputData> handler;
    }

    Dictionary<InputCommand, List<Registration>> _registrations = new Dictionary<InputCommand, List<Registration>>();

    /// <summary>
    /// With no press type the handler hears both the press and the release.
    /// </summary>
    public void Register(InputName inputName, Action<InputData> handler) {
        Register(new InputCommand(inputName), InputPressType.PressedReleased, handler);
    }

    public void Register(InputName inputName, InputPressType pressType, Action<InputData> handler) {
        Register(new InputCommand(inputName), pressType, handler);
    }

    public void Register(InputCommand command, Action<InputData> handler) {
        Register(command, InputPressType.PressedReleased, handler);
    }

    public void Register(InputCommand command, InputPressType pressType, Action<InputData> handler) {
        List<Registration> list;
        if (!_registrations.TryGetValue(command, out list)) {
            list = new List<Registration>();
            _registrations[command] = list;
        }
        list.Add(new Registration { pressType = pressType, handler = handler });
    }

    public void Unregister(InputCommand command, Action<InputData> handler) {
        List<Registration> list;
        if (_registrations.TryGetValue(command, out list)) {
            list.RemoveAll(r => r.handler == handler);
            if (list.Count == 0) {
                _registrations.Remove(command);
            }
        }
    }

    public bool Handles(InputCommand command) {
        return _registrations.ContainsKey(command);
    }

    /// <summary>
    /// The command's axis, or 0 while a context above this one takes the command.
    /// </summary>
    public float GetAxis(InputCommand command) {
        if (SaltInputManager.instance == null || SaltInputManager.instance.GetReceiver(command) != this) {
            return 0;
        }
        return SaltInputManager.instance.GetAxis(command.inputName);
    }

    public void AddContext() {
        SaltInputManager.instance.AddContext(this);
    }

    public void RemoveContext() {
        SaltInputManager.instance.RemoveContext(this);
    }

    public void Dispatch(InputData data) {
        List<Registration> list;
        if (!_registrations.TryGetValue(data.command, out list)) {
            return;
        }
        foreach (var r in list.ToArray()) {
            if (r.handler != null && Matches(r.pressType, data.pressType)) {
                r.handler(data);
            }
        }
    }

    static bool Matches(InputPressType registered, InputPressType happened) {
        if (registered == InputPressType.PressedReleased) {
            return happened == InputPressType.Pressed || happened == InputPressType.Released;
        }
        return registered == happened;
    }
}
