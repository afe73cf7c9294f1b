/*
 * Sparks actions when gamepad input becomes active or inactive, with a flag for each direction. It
 * subscribes to InputMode's state event in Start and detaches in OnDestroy.
 */
using UnityEngine;

public class SparkActionOnGamepadStateChange : ActionSparker
{
    public bool sparkOnGamepadEnabled = true;
    public bool sparkOnGamepadDisabled = true;

    protected override void Start()
    {
        base.Start();
        // No subscription is made when no InputMode instance exists at Start.
        if (InputMode.instance)
        {
            InputMode.instance.gamepadActiveStateChangedEvent += GamepadStateChangeEventHandler;
        }
    }

    /// <summary>
    /// The two flags are independent. With both set, every change sparks once.
    /// </summary>
    void GamepadStateChangeEventHandler(bool newState)
    {
        if(newState == true && sparkOnGamepadEnabled)
        {
            SparkAction();
        }
        else if(newState == false && sparkOnGamepadDisabled)
        {
            SparkAction();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (InputMode.instance)
        {
            // Detached only while the InputMode instance still exists, so the destroyed sparker is
            // not called back.
            InputMode.instance.gamepadActiveStateChangedEvent -= GamepadStateChangeEventHandler;
        }
    }
}
