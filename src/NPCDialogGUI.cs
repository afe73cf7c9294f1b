using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The NPC dialog window: the dialog text, and a main panel that gives way to the options panel
/// while the player picks an option.
/// </summary>
public class NPCDialogGUI : UIElement
{
    public static NPCDialogGUI instance;

    public Text dialogText;
    public UIElement mainPanel;
    public DialogOptionsGUI dialogOptionsGUI;

    NPCDialog _dialog;

    /// <summary>
    /// Opens the window on the dialog: shows its text and main panel, then runs its actions.
    /// </summary>
    public void Show(NPCDialog dialog)
    {
        _dialog = dialog;
        SetDialogText(dialog.text);
        ShowMainPanel();
        Show();
        if (dialog.dialogActions)
        {
            dialog.dialogActions.RunActions(dialog);
        }
    }

    /// <summary>
    /// Closes the window if it is open on this dialog, and otherwise opens it on the dialog.
    /// </summary>
    public void Toggle(NPCDialog dialog)
    {
        if (shownState && _dialog == dialog)
        {
            Hide();
        }
        else
        {
            Show(dialog);
        }
    }

    public void SetDialogText(string text)
    {
        dialogText.text = text;
    }

    /// <summary>
    /// Hides the options and shows the main panel.
    /// </summary>
    public void ShowMainPanel()
    {
        dialogOptionsGUI.Hide();
        mainPanel.Show();
    }

    /// <summary>
    /// Offers the DialogOptions on the direct children of root in place of the main panel.
    /// </summary>
    public void ShowDialogOptions(Transform root)
    {
        dialogOptionsGUI.ClearButtons();
        foreach (Transform child in root)
        {
            DialogOption option = child.GetComponent<DialogOption>();
            if (option != null)
            {
                dialogOptionsGUI.SetOption(option);
            }
        }
        mainPanel.Hide();
        dialogOptionsGUI.Show();
    }

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    protected override void OnHide()
    {
        base.OnHide();
        dialogOptionsGUI.Hide();
        _dialog = null;
    }
}
