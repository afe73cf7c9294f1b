/*
 * On interaction, spawns itemPrefab, adds its Item to the inventory with a notice, optionally
 * plays the pickup sound, then destroys this GameObject whether or not an item was given.
 */
using UnityEngine;

[RequireComponent(typeof(WorldInteractable))]
public class GiveItemOnInteract : InteractionReceiver
{
	public GameObject itemPrefab;

	public bool playPickupSound = true;

	public override void OnInteract()
	{
		if (itemPrefab)
		{
			GameObject item = Instantiate(itemPrefab) as GameObject;

			Item itemFromLootable = item.GetComponent<Item>();

			if (itemFromLootable)
			{
				Inventory.instance.AddItem(itemFromLootable);

				GUIMaster.ShowInfoText(itemFromLootable.title + " collected");
			}
		}

		if (playPickupSound)
		{
			SoundMaster.PlayPickupSound();
		}

		Destroy(gameObject);
	}
}
