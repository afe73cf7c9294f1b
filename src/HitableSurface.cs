using System;
using UnityEngine;

/// <summary>
/// A collider part that takes hits (sent as SendMessage "OnHit") and hands them to its surfaceHit
/// subscribers, such as the GameUnit it belongs to; its type picks hit and footstep sounds.
/// </summary>
public class HitableSurface : MonoBehaviour
{
    public SurfaceType type = SurfaceType.Default;

    [Tooltip("An inactive surface ignores hits; a GameUnit switches its surfaces off when it dies.")]
    public bool isActive = true;

    /// <summary>
    /// Each subscriber returns whether it took the hit.
    /// </summary>
    public event Func<HitMessage, bool> surfaceHit;

    public void OnHit(HitMessage hit)
    {
        if (isActive && surfaceHit != null)
        {
            surfaceHit(hit);
        }
    }
}
