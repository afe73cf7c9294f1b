using UnityEngine;

/// <summary>
/// Sparks when the gamepad becomes active, or when it becomes inactive if sparkOnDeactivated is
/// set.
/// </summary>
public class SparkActionsOnControllerActivated : ActionSparker
{
    public bool sparkOnDeactivated;

    void OnGamepadActiveStateChanged(bool newState)
    {
        // The XOR flips the edge: with the flag off a true state sparks, and with the flag on a
        // false state sparks.
        if (newState ^ sparkOnDeactivated)
        {
            SparkAction();
        }
    }

    protected override void Start()
    {
        base.Start();

        InputMode.instance.gamepadActiveStateChangedEvent += OnGamepadActiveStateChanged;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The handler is removed only while the InputMode instance still exists.
        if (InputMode.instance != null)
        {
            InputMode.instance.gamepadActiveStateChangedEvent -= OnGamepadActiveStateChanged;
        }
    }
}
