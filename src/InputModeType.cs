/// <summary>
/// Default while playing; Gui while an animated GUI window is open.
/// </summary>
public enum InputModeType { Default, Gui }
