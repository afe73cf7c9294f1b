using UnityEngine;

/// <summary>
/// A lootable object that is saved in a static file.
/// This means that even if the player saves and leaves the area, if the player comes back, the drop
/// source will be exactly as it has always been. This should only used by persistent/authored spawn sources.
/// </summary>
public class StaticLootableObject : LootableObject {

	public string saveKey;

	protected override void Start ()
	{
		base.Start();
		if (string.IsNullOrEmpty(saveKey)) {
			Debug.LogWarning(name + ": saveKey is null or empty. Set to name of transform. Set it manually to avoid potential overwrites on same-named items", this);
			saveKey = name;
		}
		Vector3 pos = transform.GetVirtualPosition();
		bool hasPosition = StaticPositionalSaveMaster.instance.HasPosition(saveKey, pos);
		// A saved position means this source was looted before, so it opens unlocked and is
		// treated as already generated.
		if (hasPosition) {
			isLocked = false;
			itemsGenerated = true;
		}
		// Subscribed after base.Start; every container update lands here.
		itemContainer.updateContainerEvent += OnLooted;
	}

	private void OnLooted () {
		Vector3 pos = transform.GetVirtualPosition();
		// Records the position only once, however many updates follow.
		if (!StaticPositionalSaveMaster.instance.HasPosition(saveKey, pos)) {
			StaticPositionalSaveMaster.instance.AddPosition(saveKey, pos);
		}
	}
}
