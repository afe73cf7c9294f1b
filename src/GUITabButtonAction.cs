/*
 * Lets a button select a specific tab on a GUISelector. It dims itself to grey while another tab
 * is current and turns white when its own tab is chosen, keeping the current alpha.
 */
using UnityEngine;

public class GUITabButtonAction : MonoBehaviour {
    public GUISelector selector;
    public GUIObject targetTab;
    GUIObject _gui;

    /// <summary>
    /// Matches the OnButtonPressed message that GUIButton sends on release.
    /// </summary>
    public void OnButtonPressed() {
        selector.SelectTab(targetTab);
    }

    void Start() {
        _gui = GetComponent<GUIObject>();
        selector.changeTabEvent += OnTabChange;
    }

    void OnTabChange(GUIObject guiObj) {
        if (guiObj != targetTab) {
            _gui.appearance.textureColor = new Color(.5f,.5f,.5f,_gui.appearance.textureColor.a);
        } else {
            _gui.appearance.textureColor = new Color(1,1,1,_gui.appearance.textureColor.a);
        }
    }
}
