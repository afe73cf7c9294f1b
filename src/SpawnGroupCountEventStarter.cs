/*
 * Starts this object's events whenever the SpawnGroup reports a spawn count that passes the
 * comparison with threshold. It never ends them.
 */
using UnityEngine;

public class SpawnGroupCountEventStarter : EventStarter {

	public CompareType compareType;
	public int threshold;

	protected override void Start() {
		base.Start();
		SpawnGroup sg = GetComponent<SpawnGroup>();
		if (sg) {
			sg.spawnCountChantedEvent += OnSpawnCountChange;
		}
	}

	void OnSpawnCountChange(int numSpawned) {
		if (CompareHelper.Compare(numSpawned, threshold,compareType)) {
			StartEvents();
		}
	}


}
