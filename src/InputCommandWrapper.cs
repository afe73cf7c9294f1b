/// <summary>
/// Holds an InputCommand as a class, so it can be kept in a SaveData's object data.
/// </summary>
[System.Serializable]
public class InputCommandWrapper {
    public InputCommand inputCommand;

    public InputCommandWrapper(InputCommand inputCommand) {
        this.inputCommand = inputCommand;
    }
}
