/*
 * Transfers every child UnitEffect to whatever enters the trigger. A successful transfer may spend
 * a charge, and the object is destroyed at zero charges.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class UnitEffectOnCollision : MonoBehaviour {

	public int charges = 1;
	public float chargeUseChance = 1f;

	void OnTriggerEnter (Collider other) {
		UnitEffect[] effects = GetComponentsInChildren<UnitEffect>();
		bool fired = false;
		foreach (UnitEffect effect in effects) {
			if (effect.Transfer(other.transform)) {
				fired = true;
			}
		}
		// Random.value is in 0..1, so 1 always spends a charge and 0.5 about half the time.
		if (fired && Random.value <= chargeUseChance) {
			charges--;
			if (charges <= 0) {
				Destroy(gameObject);
			}
		}
	}

}
