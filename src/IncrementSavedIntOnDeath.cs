/*
 * Adds 1 to the SaveFlags integer named by saveKey each time the GameUnit on this object raises
 * its death event.
 */
using UnityEngine;

[RequireComponent (typeof (GameUnit))]
public class IncrementSavedIntOnDeath : MonoBehaviour {
	public string saveKey;

	void Start () {
		// An empty key falls back to the object's name, so objects that share a name share one
		// counter.
		if (saveKey.Length < 1) {
			Debug.LogWarning("Savekey needs to be defined", this);
			saveKey = gameObject.name;
		}

		GameUnit unit = GetComponent<GameUnit>();
		if (unit) {
			unit.deathEvent += IncrementInt;
		}
	}

	void IncrementInt () {
		SaveFlags.instance.IncreaseInt(saveKey, 1);
	}
}
