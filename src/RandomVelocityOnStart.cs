/*
 * Gives the rigidbody one random push at start, of up to forceScalar in strength.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class RandomVelocityOnStart : MonoBehaviour {
	public float forceScalar = 100f;
	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody>().AddForce(Random.insideUnitSphere * forceScalar);
	}
}
