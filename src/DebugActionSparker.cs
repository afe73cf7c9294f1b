/*
 * Sparks the actions once each time the inspector switch is flipped, in either direction.
 */
using UnityEngine;

public class DebugActionSparker : ActionSparker
{
    public bool sparkActionsSwitch;
    bool _lastSwitchValue;

    void Update()
    {
        // A change from true to false also sparks, because only inequality with the last seen
        // value is tested.
        if(sparkActionsSwitch != _lastSwitchValue)
        {
            SparkAction();
            _lastSwitchValue = sparkActionsSwitch;
        }
    }
}
