/// <summary>
/// When an InputMaster handler runs: on the frame the button goes down.
/// </summary>
public enum KeyPressType { Down }
