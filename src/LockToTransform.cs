/*
 * Keeps this object at a fixed point in the target's local space, so it follows the target's
 * movement, rotation and scale without being parented; only its position is set, never its
 * rotation.
 */
using UnityEngine;

public class LockToTransform : MonoBehaviour
{
    public bool autoConnectParent;
    public Transform target;

    private Vector3 _offset;

    public void Lock(Transform targetTransform)
    {
        target = targetTransform;
        if (target)
        {
            // With the target unrotated and unscaled at (5,0,0) and this object at (6,0,0), the
            // stored offset is (1,0,0).
            _offset = target.InverseTransformPoint(transform.position);
        }
    }

    void Start()
    {
        if (autoConnectParent)
        {
            Lock(transform.parent);
            // Detaching keeps the world position, so the offset computed while parented still
            // holds.
            transform.parent = null;
        }

        if (target)
        { 
            // For a target set in the Inspector, this is where the offset gets computed; after an
            // auto-connect, it recomputes the same value.
            Lock(target);
        }

    }

    void Update()
    {
        if (target)
        {
            Vector3 point = target.TransformPoint(_offset);
            transform.position = point;
        }
    }
}
