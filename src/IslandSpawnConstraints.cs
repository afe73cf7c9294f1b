using UnityEngine;

/// <summary>
/// Constrains where islands can spawn.
/// </summary>
public class IslandSpawnConstraints : MonoBehaviour
{
    /// <summary>
    /// Must be in minDistanceFromOrigin and maxDistanceFromOrigin. The prefab must have an IslandGenerator component.
    /// 
    /// Note that the weight points to a prefab, not to a single object. If the islands are in the scene hierarchy,
    /// and not defaults, then the prefab will never be located.
    /// </summary>
    public GameObject islandGenPrefab;
    /// <summary>
    /// The weight function will return this value if endLinearIncrease and startLinearIncrease are both 0.
    /// </summary>
    public float baseWeight;
    /// <summary>
    /// The weight function will always return equal or greater to this value.
    /// </summary>
    public float minWeight;
    /// <summary>
    /// The weight function will always return equal or less to this value. A value of 0 means ignore this setting.
    /// </summary>
    public float maxWeight;
    /// <summary>
    /// The island will not spawn closer to origin than this value. A value of 0 means ignore this setting.
    /// </summary>
    public float minDistanceFromOrigin;
    /// <summary>
    /// The island will not spawn further than this value. A value of 0 means ignore this setting.
    /// </summary>
    public float maxDistanceFromOrigin;
    /// <summary>
    /// Increase the weight starting from this distance from origin.
    /// </summary>
    public float startLinearIncrease;
    /// <summary>
    /// Increase the weight up until this distance from origin, reaching baseWeight once at this distance or further.
    /// </summary>
    public float endLinearIncrease;
    /// <summary>
    /// The number of islands that can be spawned here.
    /// </summary>
    public int size = 1;

    /// <summary>
    /// Returns the weight of spawning an island at this grid position.
    /// </summary>
    /// <param name="gridLoc"></param>
    /// <returns></returns>
    public float GetWeight(GridPosition gridLoc)
    {
        // Distance is measured in grid units from the grid origin, so every range below is in the
        // same units.
        float distFromOrigin = gridLoc.Distance(GridPosition.zero);

        if (CanSpawn(gridLoc, distFromOrigin))
        {
            float weight = baseWeight;

            // The ramp only applies when endLinearIncrease is non-zero; with both bounds at 0 the
            // weight stays at baseWeight.
            if (endLinearIncrease != 0)
            {
                // t is not clamped by the code here. Example: start 10, end 30, distance 20 gives
                // t = 0.5 and half of baseWeight.
                float t = (distFromOrigin - startLinearIncrease) / (endLinearIncrease - startLinearIncrease);
                // If startLinearIncrease equals endLinearIncrease (non-zero), the divisor is zero
                // and t becomes infinite or NaN.
                weight = Mathf.Lerp(0, weight, t);
            }

            if (weight < minWeight)
            {
                weight = minWeight;
            }

            // A maxWeight of 0 or below disables the upper cap.
            if (maxWeight > 0 && weight > maxWeight)
            {
                weight = maxWeight;
            }

            // Runs after both caps, so a negative minWeight or baseWeight still cannot produce a
            // negative weight.
            if (weight < 0)
            {
                weight = 0;
            }

            return weight;
        }
        return 0;
    }

    bool CanSpawn(GridPosition gridLoc, float distanceFromOrigin)
    {
        // A bound of 0 or below disables that side of the range; both checks are inclusive of the
        // exact limit.
        if (minDistanceFromOrigin > 0 && distanceFromOrigin < minDistanceFromOrigin)
        {
            return false;
        }

        if (maxDistanceFromOrigin > 0 && distanceFromOrigin > maxDistanceFromOrigin)
        {
            return false;
        }

        return true;
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
