/*
 * Keeps a UI text at a fixed offset from another RectTransform, but only when its owner calls
 * UpdatePosition and isUpdating is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoordinateText : MonoBehaviour {
    public Text text;
    public RectTransform followTransform;
    public RectTransform thisTransform;
    public Vector3 offset = Vector3.zero;
    public bool isUpdating = true;

    void Start ()
    {
        // Falls back to this object's own RectTransform when none was assigned in the inspector.
        if (thisTransform == null)
        {
            thisTransform = gameObject.GetComponent<RectTransform>();
        }
    }

    public void UpdatePosition() { 
        if (isUpdating)
        {
            thisTransform.position = followTransform.position + offset;

        }
    }
}
