/*
 * Shows a yes/no dialog with dialogText and runs actions depending on the answer.
 */
using UnityEngine;
public class RunChildActionOnDialog : MonoBehaviour, IAction {
    public GameObject dialogTrueActions;
    public GameObject dialogFaleActions;

    public string dialogText;
    public void DoAction(object o) {
        DialogUI.instance.text = dialogText;
        // OnDialog is called later with the player's answer.
        DialogUI.instance.Show(OnDialog);
    }

    private void OnDialog(bool dialogAnswer) {
        if (dialogAnswer) {         
            if (dialogTrueActions) {
                dialogTrueActions.RunActions ();
            } else {
                // With no true-actions object set, DoAction(null) is called on every IAction in
                // the immediate children. Deeper descendants are not called.
                IAction[] actions = gameObject.GetInterfacesInImmediateChildren<IAction> ();
                foreach (var a in actions) {
                    a.DoAction (null);
                }
            }
        } else {
            // On a negative answer with no dialogFaleActions set, nothing runs.
            if (dialogFaleActions) {
                dialogFaleActions.RunActions ();
            }
        }
    }
}
