/*
 * Reads the engine's named inputs once a frame and turns them into per-InputName state, then sends
 * presses, releases and held frames to the contexts. Awake sets the singleton, makes a default
 * context if none is assigned, and routes FPSInputController's axis reads through MovementAxis.
 * Each Update reads every mapping into AxisData with edge flags, then sends Pressed, Held and
 * Released commands to the topmost context that handles each input. Contexts are pushed and popped
 * with AddContext and RemoveContext. Muting everything or single inputs blocks both dispatch and
 * the GetAxis and GetButton queries.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's input: reads the engine's named inputs through the scene's mappings, keeps each
/// InputName's state for the frame, and hands presses, releases and held frames to the context
/// stack, the default context at its bottom.
/// </summary>
public class SaltInputManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so the last manager to wake replaces any earlier one.
    /// </summary>
    public static SaltInputManager instance;

    [Tooltip("Engine input names and the game input each feeds; a non-zero axis direction takes only that half of the axis.")]
    public UnityInputNameMapping[] inputMappings = new UnityInputNameMapping[0];
    public InputName[] modifierInputs = { InputName.Control1, InputName.Control2 };
    public InputContext defaultContext;
    public bool muted;

    [Tooltip("Axis size past which an input counts as held.")]
    public float pressThreshold = 0.5f;

    /// <summary>
    /// Pushed contexts: later entries take priority, and the default context is checked only after
    /// all of them.
    /// </summary>
    List<InputContext> _contexts = new List<InputContext>();
    HashSet<InputName> _mutedInputs = new HashSet<InputName>();
    Dictionary<InputName, AxisData> _axes = new Dictionary<InputName, AxisData>();
    /// <summary>
    /// -1 matches no frame number, so the first ReadInputs call always reads.
    /// </summary>
    int _readFrame = -1;

    void Awake() {
        instance = this;
        if (defaultContext == null) {
            defaultContext = gameObject.AddComponent<InputContext>();
        }
        // From Awake on, FPSInputController.getAxis points at MovementAxis.
        FPSInputController.getAxis = MovementAxis;
    }

    /// <summary>
    /// The walk reads its axes here: nothing while a context above the default one takes them, as
    /// the ship's wheel does while it is held.
    /// </summary>
    float MovementAxis(string axisName) {
        // Enum.Parse throws an ArgumentException when axisName is not an InputName member, so
        // every axis the walk asks for needs a matching InputName.
        var receiver = GetReceiver(new InputCommand((InputName)System.Enum.Parse(typeof(InputName), axisName)));
        // The walk gets the engine's smoothed Input.GetAxis, not the mapped values, and muting
        // does not affect it.
        return receiver == null || receiver == defaultContext ? Input.GetAxis(axisName) : 0;
    }

    void Update() {
        ReadInputs();
        // Inputs are read before the muted check, so the edges keep tracking while muted: a key
        // held through the mute sends Held but no Pressed once unmuted.
        if (muted) {
            return;
        }
        // For one input in one frame the order is Pressed, Held, Released; the first frame of a
        // press has both pressedEvent and held set, so it sends Pressed and then Held.
        foreach (var pair in _axes) {
            if (_mutedInputs.Contains(pair.Key)) {
                continue;
            }
            var axis = pair.Value;
            if (axis.pressedEvent) {
                Send(pair.Key, InputPressType.Pressed, axis.value);
            }
            if (axis.held) {
                Send(pair.Key, InputPressType.Held, axis.value);
            }
            if (axis.releasedEvent) {
                Send(pair.Key, InputPressType.Released, axis.value);
            }
        }
    }

    void Send(InputName inputName, InputPressType pressType, float value) {
        var command = new InputCommand(inputName);
        var receiver = GetReceiver(command);
        if (receiver != null) {
            receiver.Dispatch(new InputData(command, pressType, value));
        }
    }

    /// <summary>
    /// The topmost context that registered the command, else null.
    /// </summary>
    public InputContext GetReceiver(InputCommand command) {
        // Searches from the most recently added context down and skips entries that have been
        // destroyed.
        for (int i = _contexts.Count - 1; i >= 0; i--) {
            if (_contexts[i] != null && _contexts[i].Handles(command)) {
                return _contexts[i];
            }
        }
        if (defaultContext != null && defaultContext.Handles(command)) {
            return defaultContext;
        }
        return null;
    }

    /// <summary>
    /// Reads every mapped input once a frame; the largest value among an input's mappings wins.
    /// </summary>
    void ReadInputs() {
        // Update and GetAxisData both call this method, and the frame guard stops a second call
        // from recomputing the edges. A second read would see held already true and would clear
        // pressedEvent.
        if (_readFrame == Time.frameCount) {
            return;
        }
        _readFrame = Time.frameCount;

        var values = new Dictionary<InputName, float>();
        foreach (var mapping in inputMappings) {
            float value = Input.GetAxisRaw(mapping.unityInputName);
            // A pressed button counts as 1 when its raw axis is below 1 in size; an axis reading
            // of -1 keeps its -1.
            if (Input.GetButton(mapping.unityInputName) && Mathf.Abs(value) < 1) {
                value = 1;
            }
            if (mapping.axisDireciton != 0) {
                // With axisDireciton -1, a raw -0.8 becomes 0.8 and a raw 0.8 becomes 0, so one
                // engine axis can feed two inputs.
                value = Mathf.Max(0, value * mapping.axisDireciton);
            }
            float old;
            // Among mappings to one InputName the larger size wins, and on a tie the first
            // mapping's value stays.
            if (!values.TryGetValue(mapping.inputName, out old) || Mathf.Abs(value) > Mathf.Abs(old)) {
                values[mapping.inputName] = value;
            }
        }

        foreach (var pair in values) {
            AxisData axis;
            if (!_axes.TryGetValue(pair.Key, out axis)) {
                axis = new AxisData();
                _axes[pair.Key] = axis;
            }
            // With pressThreshold 0.5, both 0.6 and -0.6 count as held; pressed and released are
            // the edges against the previous read's held value.
            bool held = Mathf.Abs(pair.Value) >= pressThreshold;
            axis.pressedEvent = held && !axis.held;
            axis.releasedEvent = !held && axis.held;
            axis.held = held;
            axis.value = pair.Value;
        }
    }

    public AxisData GetAxisData(InputName inputName) {
        ReadInputs();
        AxisData axis;
        if (muted || _mutedInputs.Contains(inputName) || !_axes.TryGetValue(inputName, out axis)) {
            // Muted, individually muted and never-mapped inputs all give a new AxisData instead of
            // the stored one.
            return new AxisData();
        }
        return axis;
    }

    public float GetAxis(InputName inputName) {
        return GetAxisData(inputName).value;
    }

    public bool GetButton(InputName inputName) {
        return GetAxisData(inputName).held;
    }

    public void SetKeyMute(InputName inputName, bool muteState) {
        if (muteState) {
            _mutedInputs.Add(inputName);
        } else {
            _mutedInputs.Remove(inputName);
        }
    }

    public void AddContext(InputContext context) {
        // Removing first moves a context that is already present to the top instead of listing it
        // twice.
        _contexts.Remove(context);
        _contexts.Add(context);
    }

    public void RemoveContext(InputContext context) {
        _contexts.Remove(context);
    }
}
