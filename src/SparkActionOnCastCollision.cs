/*
 * Sparks actions when a CastCollider reports a hit, optionally passing the struck GameObject. When
 * none is assigned, it uses the CastCollider on this object.
 */
using UnityEngine;

public class SparkActionOnCastCollision : ActionSparker
{
    public CastCollider targetCastCollider;

    [Tooltip("Send the gameobject that was collided with as the action parameter")]
    public bool hitGOParam = true;

    protected override void Start()
    {
        base.Start();
        if(targetCastCollider == null)
        {
            targetCastCollider = GetComponent<CastCollider>();
        }

        if(targetCastCollider != null)
        {
            targetCastCollider.collisionEvent += CollisionEventHandler;
        }
    }

    /// <summary>
    /// The event's first argument is not used. The hit object comes from the raycast's transform.
    /// </summary>
    void CollisionEventHandler(GameObject go, RaycastHit rayHit)
    {
        GameObject hitGO = null;
       
        if (hitGOParam)
        {
            hitGO = rayHit.transform.gameObject;
        }

        // The single-argument overload passes the same object, or null, to both conditions and
        // actions.
        SparkAction(hitGO);
    }
}
