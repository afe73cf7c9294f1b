/// <summary>
/// When an InputMaster handler runs: on the frame the button goes down, every frame it is held, or
/// on the frame it comes up.
/// </summary>
public enum KeyPressType { Down, Held, Up }
