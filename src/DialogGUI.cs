/*
 * Runs a yes/no dialog. Open fills in the message and button labels, hides any button whose label
 * is null or empty, keeps the callback and opens the window. Pressing a button closes the dialog
 * and then reports true or false to the callback; Escape closes it without calling back.
 */
using UnityEngine;

public class DialogGUI : MonoBehaviour 
{
    public GUIButton trueButton;
    public GUIButton falseButton;

    public GUIWindow mainGUI;
    private System.Action<bool> _callback;

    public void Open(string text, string optionTrue, string optionFalse, System.Action<bool> callback)
    {
        //Configure the buttons
        if ((optionTrue == null) || (optionTrue == string.Empty))
        {
            trueButton.Hide();
        }
        else
        {
            trueButton.Show();
        }

        //Configure the buttons
        if ((optionFalse == null) || (optionFalse == string.Empty))
        {
            falseButton.Hide();
        }
        else
        {
            falseButton.Show();
        }

        // Only one callback is kept, so opening again before an answer replaces the earlier one.
        _callback = callback;
        trueButton.text.text = optionTrue;
        falseButton.text.text = optionFalse;
        mainGUI.text.text = text;

        //Show
        mainGUI.Open();
    }

    public void Close()
    {
        mainGUI.Close();
        _callback = null;
    }

    public void OnTrue()
    {
        // Close runs before the callback, so the callback can open a new dialog.
        System.Action<bool> callback = _callback;
        Close();
        if (callback != null)
        {
            callback(true);
        }
    }

    public void OnFalse()
    {
        System.Action<bool> callback = _callback;
        Close();
        if (callback != null)
        {
            callback(false);
        }
    }

    private void Awake()
    {
        if (!mainGUI)
        {
            // Falls back to a GUIWindow on this same object when none is assigned.
            mainGUI = GetComponent<GUIWindow>();
        }

        InputMaster.Register(InputActionType.Escape, KeyPressType.Down, Close);
    }

    private void Start()
    {
        trueButton.buttonPressedEvent += OnTrue;
        falseButton.buttonPressedEvent += OnFalse;
    }
}
