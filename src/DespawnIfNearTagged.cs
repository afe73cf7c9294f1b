/*
 * At Start, destroys this object if any collider within radius has compareTag and does not belong
 * to this object's own hierarchy, either directly or through a LinkedTransform.
 */
using UnityEngine;

public class DespawnIfNearTagged : MonoBehaviour 
{
    public string compareTag;

    public float radius = 10f;


    void Start()
    {
        Collider[] colliders = Physics.OverlapSphere(transform.position, radius);

        foreach (Collider hitCollider in colliders)
        {
            if (!IsChildOf(hitCollider.transform)
                && hitCollider.CompareTag(compareTag))
            {
                Debug.Log("Despawning if near because was near " + hitCollider.name, hitCollider);
                // Destroy takes effect at the end of the frame, so the loop keeps going and may
                // log further matches.
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Treats a collider as this object's own when its transform, or the other end of its
    /// LinkedTransform, sits under this transform.
    /// </summary>
    bool IsChildOf(Transform t)
    {
        LinkedTransform linkT = t.GetComponent<LinkedTransform>();

        bool isChildOf =t.IsChildOf(this.transform);
        bool linkIsChild = linkT != null && linkT.other.transform.IsChildOf(this.transform);

        return (isChildOf  || linkIsChild);
    }
    
}
