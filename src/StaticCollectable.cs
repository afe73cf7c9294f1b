using UnityEngine;

/// <summary>
/// A collectable object that is saved so that it cannot respawn.
/// </summary>
public class StaticCollectable : MonoBehaviour {

	/// <summary>
	/// If true, flag will be saved once the collectable is looted. Once looted once on any game save, the collectable will never respawn.
	/// If false, collectable will spawn in once per save, but if looted, it will respawn in on the next save.
	/// </summary>
	public bool globalOneTime;
	public bool markDestroyedOnInteract = true;
	public string saveKey;

	public void MarkDestroyed () {
		if (globalOneTime) {
			// Global mode stores one flag per saveKey with no position, so the item stays gone in
			// every later load.
			SaveFlags.instance.AddFlag("SCLooted" + saveKey);
		}
		else {
			print("saving position of static collectable");
			Vector3 position = transform.GetVirtualPosition();
			// Per-save mode keys on saveKey plus virtual position, so same-key items at different
			// spots are tracked apart.
			StaticPositionalSaveMaster.instance.AddPosition(saveKey, position);
		}
	}

	void Start () {
		if (string.IsNullOrEmpty(saveKey)) {
			Debug.LogWarning(name + ": saveKey is null or empty. Set to name of transform. Set it manually to avoid potential overwrites on same-named items", this);
			// Falling back to the object name makes same-named collectables share one record.
			saveKey = name;
		}
		if (globalOneTime) {
			// A recorded item is destroyed here, before any interaction.
			if (SaveFlags.instance.HasFlag("SCLooted" + saveKey)) {
				Destroy(gameObject);
			}
		}
		else {
			Vector3 position = transform.GetVirtualPosition();
			bool hasPosition = StaticPositionalSaveMaster.instance.HasPosition(saveKey, position);
			if (hasPosition) {
				Destroy(gameObject);
			}
		}
	}

	public void OnInteract () {
		if (markDestroyedOnInteract) {
			// With this off, MarkDestroyed must be called elsewhere or looting is never recorded.
			MarkDestroyed();
		}
	}
}
