/// <summary>
/// What a registered handler receives: the command, the kind of press, and the axis value this
/// frame (0 on release).
/// </summary>
public class InputData {
    public InputCommand command;
    public InputPressType pressType;
    public float axis;

    public InputData(InputCommand command, InputPressType pressType, float axis) {
        this.command = command;
        this.pressType = pressType;
        this.axis = axis;
    }
}
