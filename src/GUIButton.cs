/*
 * Tints the button while the left mouse button is held. On release over the button it notifies the
 * observer, raises buttonPressedEvent and sends an OnButtonPressed message to its object's
 * components.
 */
using UnityEngine;
using System;
public class GUIButton : GUIObject {
    public event Action buttonPressedEvent;
    public Color colorOnPress = Color.white;
    public Observer onPressedObserver = new Observer();
    Color _originalColor;

    protected override void OnLeftMouseUpOverGUI() {
        onPressedObserver.Notify();
        if(buttonPressedEvent!=null)
        buttonPressedEvent();
        SendMessage("OnButtonPressed", SendMessageOptions.DontRequireReceiver);
    }

    protected override void OnLeftMouseDown() {
        appearance.textureColor = colorOnPress;
    }

    protected override void OnLeftMouseUp() {
        appearance.textureColor = _originalColor;
    }

    protected override void OnAwake() {
        // The colour is captured at awake, so releasing restores whatever tint was set before any
        // press.
        _originalColor = appearance.textureColor;
    }
}
