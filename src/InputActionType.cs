/// <summary>
/// Forty input actions; Fire1 is the default zero value, not None (16). Numbers match InputName
/// through Quicksave (38), but Cancel is 39 here and 42 in InputName.
/// </summary>
public enum InputActionType { Fire1, Fire2, Fire3, Jump, Interact, ToggleInterface, DPadHorizontal, DPadVertical, Sprint, Debg, Escape, ScrollWheel, Rotate,
    Crafting, BoatWindow, Inventory, None, HelpInterface, Crouch, Hotbutton1, Hotbutton2, Hotbutton3, Hotbutton4, Hotbutton5, Vertical, Horizontal, 
    UtilityItemsWindow, Screenshot, Hotbutton6, Hotbutton7, Hotbutton8, Hotbutton9, Hotbutton0, GeneralItemsWindow, ToggleHUD, Fire1Axis, Fire2Axis, Pickup, Quicksave, Cancel,
}
