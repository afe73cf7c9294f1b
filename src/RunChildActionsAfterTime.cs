using System.Collections;
using UnityEngine;

/// <summary>
/// Runs actions on one child or on every direct child after a delay, passing on the argument.
/// </summary>
public class RunChildActionsAfterTime : MonoBehaviour, IAction {
        //which child game object to call (if null, runs all children)
        public GameObject targetChild;
        //how long to wait before starting action
        public float delay;

        public void DoAction(object o) {
                StartCoroutine(RunActions(o));
        }

        private IEnumerator RunActions(object o) {
                yield return new WaitForSeconds(delay);

                if (targetChild) {
                        targetChild.RunActions(o);
                } else {
                        // Iterating a Transform visits only its direct children.
                        foreach (Transform t in transform) {
                                if (t != transform) {
                                        t.gameObject.RunActions(o);
                                }
                        }
                }
        }
}
