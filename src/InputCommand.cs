/// <summary>
/// What a handler is registered for: one game input. Compared by value, so a command made anew
/// finds the registration made with another instance.
/// </summary>
[System.Serializable]
public struct InputCommand {
    public static readonly InputCommand none = new InputCommand(InputName.None);

    public InputName inputName;

    public InputCommand(InputName inputName) {
        this.inputName = inputName;
    }

    public static bool operator ==(InputCommand a, InputCommand b) {
        return a.inputName == b.inputName;
    }

    public static bool operator !=(InputCommand a, InputCommand b) {
        return !(a == b);
    }

    public override bool Equals(object obj) {
        return obj is InputCommand && this == (InputCommand)obj;
    }

    public override int GetHashCode() {
        return (int)inputName;
    }

    public override string ToString() {
        return inputName.ToString();
    }
}
