using UnityEngine;

/// <summary>
/// Yes/no dialog. Each callback runs at most once because Close clears it.
/// </summary>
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

        // A new Open replaces any pending callback, which is then never called.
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
        // The callback runs before Close, so it can open a new dialog. Close then clears that
        // dialog's callback and closes the window.
        if (_callback != null)
        {
            _callback(true);
        }
        Close();
    }

    public void OnFalse()
    {
        if (_callback != null)
        {
            _callback(false);
        }
        Close();
    }

    private void Awake()
    {
        if (!mainGUI)
        {
            mainGUI = GetComponent<GUIWindow>();
        }

        // Escape closes without calling the callback.
        InputMaster.Register(InputActionType.Escape, KeyPressType.Down, Close);
    }

    private void Start()
    {
        trueButton.buttonPressedEvent += OnTrue;
        falseButton.buttonPressedEvent += OnFalse;
    }
}
