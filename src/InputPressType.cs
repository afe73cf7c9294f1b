/// <summary>
/// Five input press states, with None as the default zero value.
/// </summary>
public enum InputPressType { None, Pressed, Released, Held, PressedReleased }
