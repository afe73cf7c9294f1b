using UnityEngine;

public class AlignWithTransform : MonoBehaviour
{
    /// <summary>
    /// Target transform to align with. If none is set, it will default to the main camera.
    /// </summary>
    [Tooltip("Target transform to align with. If none is set, it will default to the main camera.")]
    public Transform target;
    public bool isAligning = true;

    public void Align()
    {
        // Copies the target's world rotation only; position is not affected.
        gameObject.transform.rotation = target.rotation;
    }

    void Start()
    {
        if (target == null)
        {
            // Throws if no camera is tagged MainCamera when Start runs.
            target = Camera.main.transform;
        }

        if (isAligning)
        {
            Align();
        }
    }

    void Update()
    {
        // Re-applied every frame so the object follows the target as it turns.
        if (isAligning) { 
            Align();
        }
    }
}
