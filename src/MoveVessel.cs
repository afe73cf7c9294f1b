using UnityEngine;

/// <summary>
/// Test propulsion: pushes the rigidbody forward at its own position while PageUp is held.
/// </summary>
public class MoveVessel : MonoBehaviour {
    public float power = 100.0f;
    public Rigidbody targetRigidbody;

	// Use this for initialization
	void Start () {
        // Falls back to this object's rigidbody only when none was assigned.
        if (!targetRigidbody && GetComponent<Rigidbody>())
            targetRigidbody = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
	    if (Input.GetKey(KeyCode.PageUp)) {
            targetRigidbody.AddForceAtPosition(transform.forward * power, transform.position);
        }
	}
}
