/*
 * Keeps a list of position-and-radius claims and reports whether a new claim intersects any of
 * them; ExclusiveRadius only draws its radius as a red wire sphere in the editor.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExclusivePositions : MonoBehaviour
{
    public List<RadiusPosition> positions;

    public void Add(Vector3 position, float radius)
    {
        positions.Add(new RadiusPosition(position, radius));
    }

    public bool DoesPositionConflict(Vector3 position, float radius)
    {
        RadiusPosition newPos = new RadiusPosition(position, radius);
        // Linear scan that stops at the first intersection; an empty list reports no conflict.
        foreach (RadiusPosition exPos in positions)
        {
            if (exPos.Intersects(newPos))
                return true;
        }
        return false;
    }

    public void Clear()
    {
        positions.Clear();
    }
}

public class ExclusiveRadius : MonoBehaviour
{
    public float radius;

    public void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, radius);
    }
}
