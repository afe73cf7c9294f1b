/*
 * Maps an input action to a tab of the GUISelector on the same object. It opens the window if it
 * is closed, and closes it when the hotkey's tab is the one already shown.
 */
using UnityEngine;

public class GUITabHotkey : MonoBehaviour {
    public InputActionType button;
    public GUIObject tab;
    public GUIWindow window;
    GUISelector _selector;

    void Start() {
        _selector = GetComponent<GUISelector>();
        InputMaster.Register(button, OnHotkeyPressed);
    }

    void OnHotkeyPressed() {
        if (window) {
            if (!window.isOpen) {
                window.Open();
            } else {
                if (_selector.currentTabGUI == tab) {
                    window.Close();
                }
            }
        }
        // Runs in every case, even right after closing the window, so the selector still lands on
        // this tab.
        _selector.SelectTab(tab);
    }
}
