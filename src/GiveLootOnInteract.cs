/*
 * Rolls loot from a Lootable when the WorldInteractable fires, adds every item to the inventory
 * with one notice per item, plays the pickup sound, then destroys rootGameObject if it is set and
 * this GameObject otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(WorldInteractable))]
public class GiveLootOnInteract : MonoBehaviour
{
	public Lootable lootable;

	public GameObject rootGameObject;

	void Start()
	{
		if (!lootable)
		{
			lootable = GetComponent<Lootable>();
		}

		GetComponent<WorldInteractable>().interactEvent += OnInteract;
	}

	public void OnInteract()
	{
		if (lootable)
		{
			Item[] items = lootable.GenerateLootArray();

			// An empty roll shows a nothing-found message instead.
			if (items.Length > 0)
			{ 
				foreach (Item itemFromLootable in items)
				{
					Inventory.instance.AddItem(itemFromLootable);

					GUIMaster.ShowInfoText(itemFromLootable.title + " collected");
				}
			}
			else
			{
				GUIMaster.ShowInfoText("You found nothing of use");
			}
		}

		SoundMaster.PlayPickupSound();

		if (rootGameObject)
		{
			Destroy(rootGameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
