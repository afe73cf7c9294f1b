/// <summary>
/// Fifty-five input names that share InputActionType's first 39 members in the same order, Fire1
/// through Quicksave. After those come Control1, Control2, Submit, Cancel, second axes, UI axes,
/// DPad directions, RotateLeft, RotateRight, Map and Journal.
/// </summary>
public enum InputName { Fire1, Fire2, Fire3, Jump, Interact, ToggleInterface, 
    DPadHorizontal, DPadVertical, Sprint, Debg, Escape, ScrollWheel, Rotate, Crafting, BoatWindow,
    Inventory, None, HelpInterface, Crouch, Hotbutton1, Hotbutton2, Hotbutton3, Hotbutton4, Hotbutton5,
    Vertical, Horizontal, UtilityItemsWindow, Screenshot, Hotbutton6, Hotbutton7, Hotbutton8, Hotbutton9, Hotbutton0,
    GeneralItemsWindow, ToggleHUD, Fire1Axis, Fire2Axis, Pickup, Quicksave,Control1, Control2, Submit, Cancel, Vertical2,
    Horizontal2, UIVertical, UIHorizontal, DPadUp, DPadDown, DPadLeft, DPadRight, RotateLeft, RotateRight, Map, Journal,
}
