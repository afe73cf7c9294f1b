/*
 * Turns a target object, this one by default, on or off to follow the input mode. The state is
 * applied once at start and again on each gamepad change event.
 */
using UnityEngine;

/// <summary>
/// Disables game object if gamepad is active.
/// </summary>
public class DisableOnGamepad : MonoBehaviour
{
    public GameObject target;

    /// <summary>
    /// Disable if NOT the thing.
    /// </summary>
    public bool not;

    void Start()
    {
        if (target == null)
        {
            target = gameObject;
        }

        InputMode.instance.gamepadActiveStateChangedEvent += instance_gamepadActiveStateChangedEvent;
        instance_gamepadActiveStateChangedEvent(InputMode.usingGamepad);
    }

    void instance_gamepadActiveStateChangedEvent(bool isGamepadActive)
    {
        // With not false, the target is active only when no gamepad is in use; with not true, the
        // result flips, so it shows only with a gamepad.
        target.SetActive(!isGamepadActive ^ not);
    }

    void OnDestroy()
    {
        if (InputMode.instance != null)
        {
            InputMode.instance.gamepadActiveStateChangedEvent -= instance_gamepadActiveStateChangedEvent;
        }
    }
}
