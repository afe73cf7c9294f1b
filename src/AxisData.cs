/// <summary>
/// One game input's state for the current frame, as SaltInputManager reads it.
/// </summary>
public class AxisData {
    public float value;
    public bool held;
    public bool pressedEvent;
    public bool releasedEvent;

    public bool hadEvent {
        get { return pressedEvent || releasedEvent; }
    }
}
