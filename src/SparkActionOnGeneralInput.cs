using UnityEngine;

/// <summary>
/// Polls one named input each frame and sparks on its press and/or release events, as the two flags
/// allow.
/// </summary>
public class SparkActionOnGeneralInput : ActionSparker
{
    public InputName inputName;
    public bool pressed;
    public bool released = true;

    void Update()
    {
        AxisData data = SaltInputManager.instance.GetAxisData(inputName);
        // Press is tested first. If both events occur in one frame with both flags set, only one
        // spark fires.
        if(pressed && data.pressedEvent)
        {
            SparkAction();
        }
        else if(released && data.releasedEvent)
        {
            SparkAction();
        }
    }
}
