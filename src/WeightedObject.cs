using UnityEngine;

/// <summary>
/// Gives its game object a weight for weighted random picks.
/// </summary>
public class WeightedObject : MonoBehaviour
{
    /// <summary>
    /// Relative selection weight among the other candidates.
    /// </summary>
    public float weight = 1;
}
