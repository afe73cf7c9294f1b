/*
 * Pushes a rigidbody from an oar's movement, applying force only while the oar's position is under
 * water.
 */
using UnityEngine;

public class Oar : MonoBehaviour {

    public Rigidbody targetRigidbody;
    public float forceScalar = 1;
    public float forwardScalar = 1;

    private Vector3 _lastPos;
	// Use this for initialization
	void Start () {
        _lastPos = transform.position;
    }
	
	void FixedUpdate () {
        if (!targetRigidbody) {
            Debug.LogError("oar needs target rigidbody");
            return;
        }

        Vector3 deltaPos = transform.position - _lastPos;
        _lastPos = transform.position;

        if (!OceanMaster.IsLocUnderwater(transform.position)) {
            return;
        }
        // Force opposes the oar's motion plus a forward bias, scaled by the distance moved this
        // step; an oar that has not moved adds nothing.
        Vector3 push = -deltaPos + transform.forward * forwardScalar;
        targetRigidbody.AddForceAtPosition(push * deltaPos.magnitude * forceScalar, transform.position);
    }
}
