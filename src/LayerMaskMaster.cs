using UnityEngine;

/// <summary>
/// The layer masks for raycasts and overlaps, by what they are meant to hit.
/// </summary>
public static class LayerMaskMaster {
    /// <summary>
    /// Physical leaves out only Ignore Raycast, the layer placement previews are put on;
    /// PhysicalMinusPlayer also leaves out the Player layer.
    /// </summary>
    public static int GetMask(LayerMaskType type) {
        int mask = ~LayerMask.GetMask("Ignore Raycast");
        if (type == LayerMaskType.PhysicalMinusPlayer) {
            mask &= ~LayerMask.GetMask("Player");
        }
        return mask;
    }
}
