/*
 * Pushes the rigidbody away from a target every physics step, and adds a random biased force that
 * a coroutine replaces at random intervals.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class RandomMovementAwayFromTransform : MonoBehaviour {
	public Transform targetTransform;
	public float awayForce;
	public float randomForce;
	public Vector3 bias;
	
	Vector3 _randomDirection;
	
	public void FixedUpdate() 
	{
		if(!targetTransform) {
			Debug.LogWarning("RandomMovement needs target transform", this);
			return;
		}
		
		var diffVector = (transform.position-targetTransform.position).normalized;
		// The away part is unit length times awayForce. The random part is not normalized, so its
		// size varies with the sampled point plus bias.
		var force = diffVector * awayForce + _randomDirection;
		
		GetComponent<Rigidbody>().AddForce(force);
	}
	
	void Start() {
		StartCoroutine(changeDirection());	
	}
	
	public IEnumerator changeDirection() {
		while(true) {
			_randomDirection = (Random.insideUnitSphere + bias) * randomForce;
			// Waits between 0 and 2 seconds before choosing a new direction.
			yield return new WaitForSeconds( Random.Range(0, 2.0f) );
		}
	}
	
	
}
