/*
 * Interaction handler that shoves the nearest ancestor rigidbody away from the player and can move
 * the player to a set spot. Interacting calls PushBoat at once; releasing only prints a message
 * when isLongInteract holds.
 */
using UnityEngine;

public class Push : MonoBehaviour {
    public Transform teleportSpot;
    public float force = 100;
    public float buttonHoldDuration = .5f;
    
    private float _interactTime;

    public void OnInteract() {
       
        PushBoat();
    }

    public void OnInteractUp() {
        if (isLongInteract) {
            print("InteractUP");
        }
    }

    private void PushBoat() {
        Vector3 playerPosition = Framework.playerTransform.position;
        // Normalized so the push strength depends only on force, not on the player's distance.
        Vector3 direction = (transform.position - playerPosition).normalized;

        Rigidbody rigidbody = transform.GetComponentInAncestors<Rigidbody>();
        if (rigidbody) {
            print("Adding force");
            rigidbody.AddForce(direction * force);
        }
    }

    public void Teleport() {
        if (teleportSpot) {
            Framework.playerTransform.position = teleportSpot.position;
        }
    }

    public bool isLongInteract {
        get
        {
            if(Time.time - _interactTime > buttonHoldDuration) {
                return true;
            }
            return false;
        }
    }
}
