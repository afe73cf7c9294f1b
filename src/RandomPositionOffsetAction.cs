/*
 * Nudges a transform's local position by a random offset, chosen per axis between minOffset and
 * maxOffset. It uses this object's transform if none is assigned.
 */
using UnityEngine;

public class RandomPositionOffsetAction : MonoBehaviour, IAction {
    public Transform targetTransform;
    public Vector3 maxOffset = new Vector3(1f, 1f, 1f);
    public Vector3 minOffset = new Vector3(-1f, -1f, -1f);

    public void DoAction(object o) {
        if (!targetTransform) {
            targetTransform = transform;
        }

        // Offsets add up over calls, so repeated calls let the object drift rather than jitter
        // around a fixed point. With the default bounds, each call moves at most 1 unit per axis.
        targetTransform.localPosition += new Vector3(Random.Range(minOffset.x, maxOffset.x),
                                          Random.Range(minOffset.y, maxOffset.y),
                                          Random.Range(minOffset.z, maxOffset.z));
    }
}
