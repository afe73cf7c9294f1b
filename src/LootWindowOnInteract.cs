/*
 * Opens the loot UI for this object's ItemContainer when a WorldInteractable fires, and hides the
 * loot UI when this object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ItemContainer))]
public class LootWindowOnInteract : InteractionReceiver
{
	public WorldInteractable worldInteractable;

	private bool _interacting;

	private void Awake()
	{
		// Falls back to a WorldInteractable on this object or its children; if none is found,
		// nothing is subscribed.
		if (worldInteractable == null)
		{
			worldInteractable = GetComponentInChildren<WorldInteractable>();
		}

		if (worldInteractable)
		{
			worldInteractable.interactEvent += OnInteract;
		}
	}

	public override void OnInteract()
	{
		ItemContainer container = GetComponent<ItemContainer>();

		LootUI.instance.OpenForContainer(container, true);
	}

	void OnDestroy()
	{
		if (LootUI.instance)
		{
			LootUI.instance.Hide();
		}
	}
}
