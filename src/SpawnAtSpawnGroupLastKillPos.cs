/*
 * When the event starts, waits delay seconds, then spawns the prefab at the SpawnGroup's
 * lastKilledPosition with an optional message and sound.
 */
using UnityEngine;

public class SpawnAtSpawnGroupLastKillPos : GameEvent {

	public GameObject prefab;
	public float delay;
	public AudioClip spawnSound;
	public string spawnMessage = string.Empty;

	public override void OnStartEvent () {
		// Invoke finds the method by its name string, so renaming SpawnPrefab stops the spawn.
		Invoke("SpawnPrefab",delay);
	}

	void SpawnPrefab () {

		SpawnGroup sg = GetComponent<SpawnGroup>();

		if (sg) {
			GameObject.Instantiate(prefab,sg.lastKilledPosition,Quaternion.identity);

			if (spawnMessage != string.Empty) {
				GUIMaster.ShowInfoText(spawnMessage);

			}

			//Sound
			if (spawnSound) {
				SoundMaster.PlayQuick(spawnSound);
			}

		}

	}
}
