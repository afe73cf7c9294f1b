/*
 * Adds concealment to an AIVisible object while it is inside this trigger. The value is added on
 * enter and subtracted on exit, so overlapping concealers stack and balance out.
 */
using UnityEngine;

public class VisionConcealer : MonoBehaviour
{
    public float concealment = 0.5f;

    void OnTriggerEnter(Collider other)
    {
        var visible = other.GetComponent<AIVisible>();
        visible.concealment += concealment;
    }

    void OnTriggerExit(Collider other)
    {
        var visible = other.GetComponent<AIVisible>();
        visible.concealment -= concealment;
    }
}
