/*
 * Runs the actions on a referenced GameObject, logging an error when none is set.
 */
using UnityEngine;
public class RunActionsAction : MonoBehaviour, IAction {
    public GameObject actionsGO;

    public void DoAction(object o) {
        if (actionsGO != null) {
            // The argument o is not forwarded to the actions.
            actionsGO.RunActions ();
        } else {
            Debug.LogError (name + " RunActionsAction requires a reference to an actions game object.", this);
        }
    }   
}
