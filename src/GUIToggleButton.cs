/*
 * Shows the current value as the button text, setting it once at start and again on every index
 * change.
 */
using UnityEngine;

public class GUIToggleButton : GUIToggle {
    protected override void OnIndexChange() {
        text.text = values[currentIndex];
    }

    protected override void Start() {
        base.Start();
        OnIndexChange();
    }
}
