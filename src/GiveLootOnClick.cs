/*
 * On use, it rolls loot from the required Lootable, announces each item, adds them all to the
 * inventory and plays the pickup sound.
 */
using UnityEngine;

[RequireComponent(typeof(Lootable))]
public class GiveLootOnClick : ItemClickEffect {
	protected override void OnApply() {
		Lootable lootable = GetComponent<Lootable>();
		Item[] items = lootable.GenerateLootArray();
		foreach(Item item in items) {
			GUIMaster.ShowInfoText(item.ToString() + " received");
		}
		Inventory.instance.AddItems(items);
		SoundMaster.PlayPickupSound();
	}
}
