using UnityEngine;

public static class MathLibrary
{
    /// <summary>
    /// Where value lies between min and max: 0 at min, 1 at max. Not clamped, so values outside the
    /// range give results below 0 or above 1.
    /// </summary>
    public static float GetNormalizedValueBetween(float min, float max, float value)
    {
        return (value - min) / (max - min);
    }

    /// <summary>
    /// Casts a ray from one transform's pivot toward the other's, up to maxDistance. There is line of
    /// sight when nothing on the mask is hit, or when the first hit is the target or one of its children.
    /// </summary>
    public static bool CheckLineOfSight(Transform from, Transform to, int layerMask, float maxDistance)
    {
        Vector3 direction = to.position - from.position;
        RaycastHit hit;
        if (Physics.Raycast(from.position, direction, out hit, maxDistance, layerMask))
        {
            return hit.transform == to || hit.transform.IsChildOf(to);
        }
        return true;
    }
}
