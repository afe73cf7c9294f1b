/*
 * Rotates this object to face a target. The target comes from the field or from a GameObject
 * passed in, and it stays cached afterwards.
 */
using UnityEngine;

public class PointTowardsTargetAction : MonoBehaviour, IAction {

    public Transform target;

    public void DoAction (object o) {
        if (!target) {
            GameObject go = o as GameObject;
            // The passed GameObject is stored in the field, so later calls keep facing it and
            // ignore new arguments.
            if (go) {
                target = go.transform;
            }
        }

        if (target) {
            Vector3 direction = target.position - transform.position;
            // Vector3.up keeps the rotation upright around the world vertical axis.
            transform.rotation = Quaternion.LookRotation (direction, Vector3.up);
        }

    }
}
