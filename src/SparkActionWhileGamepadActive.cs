/*
 * Keeps actions applied while the gamepad is active and undone while it is not, or the reverse
 * when not is set. It listens to InputMode from Start.
 */
using UnityEngine;

public class SparkActionWhileGamepadActive : ActionSparker
{
    public bool not;

    protected override void Start()
    {
        base.Start();
        if (this.AssertNotNull(InputMode.instance))
        {
            InputMode.instance.gamepadActiveStateChangedEvent += GamepadActiveStateChangedEventHandler;
            // Applies the current mode at once, so the state is correct before any change event
            // arrives.
            GamepadActiveStateChangedEventHandler(InputMode.usingGamepad);
        }
    }

    void GamepadActiveStateChangedEventHandler(bool newState)
    {
        // XOR with not inverts the result. For example, gamepad active with not set gives false,
        // so reversible actions are undone.
        bool state = newState ^ not;
        if (state)
        {
            SparkAction();
        }
        else
        {
           SparkUndoAction();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (InputMode.instance != null)
        {
            InputMode.instance.gamepadActiveStateChangedEvent -= GamepadActiveStateChangedEventHandler;
        }
    }
}
