/*
 * On a hit, adds a Rigidbody that can move only along Y, with rotation frozen; later hits find the
 * existing body and change nothing.
 */
using UnityEngine;

public class AddRigidbodyOnHit : MonoBehaviour 
{
    public void OnHit(HitMessage hit)
    {
        if(GetComponent<Rigidbody>() == null)
        {
            Rigidbody body = gameObject.AddComponent<Rigidbody>();

            body.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
        }
    }
}
