/*
 * Writes newText into a UI Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetGUITextAction : MonoBehaviour, IAction {
    public Text textGameObject;

    public string newText = string.Empty;

    public void DoAction (object o) {
        if (this.AssertNotNull(newText)) {
            textGameObject.text = newText;
        }
    }
}
