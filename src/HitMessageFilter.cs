using UnityEngine;

/// <summary>
/// Sees a hit before it lands on a GameUnit (through GameUnit.hitMessageFilters) and may change it
/// in place or block it.
/// </summary>
public abstract class HitMessageFilter : MonoBehaviour
{
    /// <summary>
    /// Returns false to block the hit entirely.
    /// </summary>
    public abstract bool FilterHitMessage(HitMessage hit);
}
