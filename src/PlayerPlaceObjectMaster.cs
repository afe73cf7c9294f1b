/*
 * Holds the scene's placement sound and particle assets behind a static instance set in Awake.
 * Each static helper does nothing when no instance exists.
 */
using UnityEngine;

public class PlayerPlaceObjectMaster : MonoBehaviour {
	public AudioClip placementSound;
	public GameObject placementParticlePrefab;

	public AudioClip waterPlacementSound;

	public static PlayerPlaceObjectMaster instance;

	public static void PlayPlacementSound(Vector3 position) {
		if(instance) {
			SoundMaster.PlayAtLoc(instance.placementSound, position);
		}
	}

	public static void PlayWaterPlacementSound(Vector3 position) {
		if(instance) {
			SoundMaster.PlayAtLoc(instance.waterPlacementSound, position);
		}
	}

	public static void SpawnPlacementParticles(Vector3 position) {
		if(instance) {
			Instantiate(instance.placementParticlePrefab, position, Quaternion.identity);
		}
	}

	void Awake() {
		// If several exist, the last one to wake becomes the instance.
		instance = this;
	}
}
