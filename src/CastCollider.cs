using System;
using UnityEngine;

/// <summary>
/// A point that, while enabled, casts a ray each frame along the way it moved since the last frame,
/// so fast motion such as a swing or an arrow's flight cannot pass through anything. Several on one
/// weapon cover its shape. The first hit disables it and is reported to the callback given to
/// EnableCollider, or without one as an OnCastCollision(RaycastHit) message to this object; the
/// collisionEvent hears every hit with this object.
/// </summary>
public class CastCollider : MonoBehaviour
{
    public LayerMaskType maskType = LayerMaskType.PhysicalMinusPlayer;

    public event Action<GameObject, RaycastHit> collisionEvent;

    private bool _casting;
    private Vector3 _lastPosition;
    private Action<RaycastHit> _callback;

    public void EnableCollider()
    {
        EnableCollider(null);
    }

    public void EnableCollider(Action<RaycastHit> callback)
    {
        _callback = callback;
        _lastPosition = transform.position;
        _casting = true;
    }

    public void DisableCollider()
    {
        _casting = false;
        _callback = null;
    }

    /// <summary>
    /// Runs after animation and physics have moved this frame.
    /// </summary>
    void LateUpdate()
    {
        if (!_casting)
        {
            return;
        }

        Vector3 motion = transform.position - _lastPosition;
        RaycastHit hit;
        if (motion != Vector3.zero && Physics.Raycast(_lastPosition, motion, out hit, motion.magnitude, LayerMaskMaster.GetMask(maskType)))
        {
            Action<RaycastHit> callback = _callback;
            DisableCollider();

            if (callback != null)
            {
                callback(hit);
            }
            else
            {
                SendMessage("OnCastCollision", hit, SendMessageOptions.DontRequireReceiver);
            }

            if (collisionEvent != null)
            {
                collisionEvent(gameObject, hit);
            }
            return;
        }

        _lastPosition = transform.position;
    }
}
