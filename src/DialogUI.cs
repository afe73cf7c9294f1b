/*
 * Runs a single modal yes/no dialog reached through a static instance. Show stores one callback
 * and shows the element; SelectOption hides it and hands the answer to that callback. Any hide of
 * the element, including one not made through the buttons, is treated as choosing "no".
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[RequireComponent(typeof(UIElement))]
public class DialogUI : MonoBehaviour
{
    public Text bodyLabel;

    public string text
    {
        get
        {
            return bodyLabel.text;
        }
        set
        {
            bodyLabel.text = value;
        }
    }

    public Button yesButton;
    public Button noButton;
    public object data;

    UIElement _uiElement;
    public static DialogUI instance;

    /// <summary>
    /// Holds only the callback of the dialog currently shown; a new Show replaces any earlier one.
    /// </summary>
    event Action<bool> _currentCallback;

    public void SetText(string newText)
    {
        bodyLabel.text = newText;
    }

    public void Show(Action<bool> callback)
    {
        _currentCallback = callback;

        _uiElement.Show();
    }

    public void Hide()
    {
        _uiElement.Hide();
    }

    public void SelectOption(bool selectedOption)
    {
        // The callback is taken and cleared before hiding, so if Hide comes back here through the
        // state-change handler the callback is already null and runs only once, with the player's
        // real choice.
        var callback = _currentCallback;
        _currentCallback = null;

        Hide();

        if (callback != null)
        {
            callback(selectedOption);
        }
    }

    void Awake()
    {
        instance = this;

        _uiElement = GetComponent<UIElement>();
        _uiElement.stateChangedEvent += _uiElement_stateChangedEvent;
    }

    void _uiElement_stateChangedEvent(UIElement arg1, bool arg2)
    {
        // Closing the dialog any other way answers false.
        if(!arg2)
        {
            SelectOption(false);
        }
    }
}
