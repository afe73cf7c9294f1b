/*
 * Picks one child marked with WeightedObject by weight and runs its actions, then runs an optional
 * always-run actions object.
 */
using UnityEngine;
public class SelectWeightedAction : MonoBehaviour, IAction {
    public GameObject alwaysRunActions;

    public void DoAction(object o) {
        WeightedSelector<GameObject> selector = new WeightedSelector<GameObject> ();
        // GetComponentsInChildren also includes this object itself and skips inactive children.
        WeightedObject[] weightedObjects = gameObject.GetComponentsInChildren<WeightedObject> ();
        foreach (var s in weightedObjects) {
            selector.Add (s.gameObject, s.weight);
        }

        GameObject selected = selector.Select ();
        selected.RunActions ();

        // This runs after the weighted choice, on every call.
        if (alwaysRunActions != null) {
            alwaysRunActions.RunActions ();
        }

    }
}
