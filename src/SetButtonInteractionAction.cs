/*
 * Sets a button's interactable flag, falling back to a Button on this object. It logs an error if
 * none is found.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetButtonInteractionAction : MonoBehaviour, IAction {
    public Button targetButton;
    public bool interactableState;
    
    public void DoAction(object o) {
        if(targetButton == null)
        {
            // The found button is cached in the field for later calls.
            targetButton = GetComponent<Button>();
        }
        if(targetButton != null)
        {
            targetButton.interactable = interactableState;
        }
        else
        {
            Debug.LogError(name + " SetButtonInteractionAction requires target button", this);
        }
    }
}
