/*
 * Activates or deactivates the target GameObject according to state.
 */
using UnityEngine;

public class SetGameObjectStateAction : MonoBehaviour, IAction {
    public GameObject target;

    public bool state;

    public void DoAction (object o) {
        target.SetActive (state);
    }
}
