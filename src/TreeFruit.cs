/*
 * A fruit that plays its landing sound on each collision and adds particles once. It then becomes
 * a trigger and, if it has a rigidbody, kinematic, so it stops moving.
 */
using UnityEngine;

public class TreeFruit : MonoBehaviour {

	public AudioClip landSound;
	private bool _haveParticles;

	void OnCollisionEnter (Collision c) {
		GetComponent<AudioSource>().PlayOneShot(landSound);
		if (!_haveParticles) {
			_haveParticles = true;
			ParticleMaster.AddVisualParticles(gameObject);
		}
		GetComponent<Collider>().isTrigger = true;
		if (GetComponent<Rigidbody>()) {
			GetComponent<Rigidbody>().isKinematic = true;
		}
	}
}
