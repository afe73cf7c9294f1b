/*
 * Toggles the GUIWindow on this object open or closed each time the chosen input action fires.
 */
using UnityEngine;

public class OpenWindowHotkey : MonoBehaviour
{
    public InputActionType button;
    private GUIWindow _window;

    private void Start()
    {
        _window = GetComponent<GUIWindow>();
        InputMaster.Register(button, OnHotkeyPressed);
    }

    private void OnHotkeyPressed()
    {
        _window.ToggleOpen();
    }
}
