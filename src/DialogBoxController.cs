/*
 * Shows and hides a dialog panel by toggling its CanvasGroup, and resets the buttons and text each
 * time it opens. Start caches the panel's CanvasGroup and hides it, so the Enable methods need
 * Start to have run first. Enable1ButtonDialog hides the cancel button after the reset, and
 * callers can add listeners or change the text after enabling.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class DialogBoxController : MonoBehaviour
{
    [Tooltip("The panel containing the dialog box")]
    public RectTransform dialogBox;
    public Text dialogText;
    public Button cancelButton;
    public Button okayButton;

    CanvasGroup _dialogGroup;

    public void EnableDialog() {
        RestoreDefaults();

        _dialogGroup.alpha = 1f;
        _dialogGroup.interactable = true;
        _dialogGroup.blocksRaycasts = true;
    }

    public void Enable1ButtonDialog() {
        EnableDialog();

        // The cancel button must carry a CanvasGroup; it is hidden rather than deactivated, so
        // RestoreDefaults can show it again on the next open.
        CanvasGroup button = cancelButton.gameObject.GetComponent<CanvasGroup>();
        button.alpha = 0;
        button.interactable = false;
        button.blocksRaycasts = false;
    }

    public void Enable1ButtonDialog(string text) {
        Enable1ButtonDialog();
        SetText(text);
    }

    public void SetText(string text) {
        dialogText.text = text;
    }

    //Puts buttons and dialog text back in their original states.
    //Always called first thing in EnableDialog()
    public void RestoreDefaults() {
        // Clearing listeners first stops handlers added for an earlier dialog from firing again;
        // after this, each button only closes the dialog.
        okayButton.onClick.RemoveAllListeners();
        okayButton.onClick.AddListener(CloseDialog);
        cancelButton.onClick.RemoveAllListeners();
        cancelButton.onClick.AddListener(CloseDialog);
        SetText("Continue?");
        okayButton.GetComponentInChildren<Text>().text = "Okay";
        cancelButton.GetComponentInChildren<Text>().text = "Cancel";

        CanvasGroup button = cancelButton.gameObject.GetComponent<CanvasGroup>();
        button.alpha = 1;
        button.interactable = true;
        button.blocksRaycasts = true;

        button = okayButton.gameObject.GetComponent<CanvasGroup>();
        button.alpha = 1;
        button.interactable = true;
        button.blocksRaycasts = true;
    }

    public void CloseDialog(){
        _dialogGroup.alpha = 0f;
        _dialogGroup.interactable = false;
        _dialogGroup.blocksRaycasts = false;
    }

    private void Start(){
        _dialogGroup = dialogBox.GetComponent<CanvasGroup>();

        CloseDialog();
    }
}
