using UnityEngine;

/// <summary>
/// Provides globally accesible data for object construction. Should exist once per scene
/// that uses upgradable objects.
/// </summary>
public class ObjectUpgradeMaster : MonoBehaviour {

	public PrefabRefTable upgradeReferenceTable;
	public static ObjectUpgradeMaster instance;
	public AudioClip upgradeSound;
	public AudioClip removeUpgradeSound;
	public GameObject placementParticlePrefab;

    /// <summary>
    /// Gets the prefab by identifier.
    /// </summary>
    /// <returns>The prefab by ID.</returns>
    /// <param name="id">The numerical identifier to retrieve.</param>
    public static GameObject GetPrefabByID(int id) {
        if (instance) {
            // Returns null when no master exists; loading then skips that entry.
            return instance.upgradeReferenceTable.GetPrefab(id);
        }
        return null;
    }

	/// <summary>
	/// Plays the upgrade sound at a specified location.
	/// </summary>
	/// <param name="position">The position in world space.</param>
	public static void PlayUpgradeSound (Vector3 position) {
		if (instance) {
			// All static helpers do nothing without a master in the scene.
			SoundMaster.PlayAtLoc(instance.upgradeSound, position);
		}
	}

	/// <summary>
	/// Plays the remove upgrade sound at a specified location.
	/// </summary>
	/// <param name="position">The position in world space.</param>
	public static void PlayRemoveUpgradeSound (Vector3 position) {
		if (instance) {
			SoundMaster.PlayAtLoc(instance.removeUpgradeSound, position);
		}
	}

	/// <summary>
	/// Spawns the effect particles.
	/// </summary>
	/// <param name="position">World space position at which to spawn particles.</param>
	public static void SpawnPlacementParticles (Vector3 position) {
		if (instance) {
			// Particles spawn unparented at the world position with no rotation.
			Instantiate(instance.placementParticlePrefab, position, Quaternion.identity);
		}
	}

	public void Awake () {
        // The last master to wake wins; a master in another loaded scene replaces this one.
        instance = this;
	}
}
