/*
 * Writes a random Vector3 into an IVector3 interface on a chosen GameObject, or on this one. Each
 * axis is drawn independently between min and max.
 */
using UnityEngine;

public class RandomizeVector3Action : MonoBehaviour, IAction {
    public GameObject iVector3GO;

    public Vector3 min;
    public Vector3 max;

    public void DoAction(object o) {

        if (!iVector3GO) {
            iVector3GO = gameObject;
        }

        IVector3 ivector3 = iVector3GO.GetInterface<IVector3> ();

        // Writes only when the interface was found. A missing one goes through AssertNotNull
        // instead.
        if (this.AssertNotNull(ivector3))
        {
            ivector3.v3 = new Vector3(Random.Range(min.x, max.x),
            Random.Range(min.y, max.y),
            Random.Range(min.z, max.z));
        }
    }
}
