using System;
using UnityEngine;

/// <summary>
/// A game unit that carries an item container and can be looted once dead: death makes it
/// interactable, and interacting opens its container in the loot window.
/// </summary>
public class LootableGameUnit : GameUnit
{
    public ItemContainer itemContainer;

    public event Action<LootableGameUnit> lootEvent;

    public override void Start()
    {
        base.Start();

        if (itemContainer == null)
        {
            itemContainer = GetComponentInChildren<ItemContainer>();
        }
    }

    protected override void OnDeath()
    {
        base.OnDeath();

        WorldInteractable interactable = GetComponent<WorldInteractable>();

        if (!interactable)
        {
            interactable = gameObject.AddComponent<WorldInteractable>();
        }

        // Removed first, so a unit that is brought back and dies again is not looted twice per
        // interaction.
        interactable.interactEvent -= Loot;
        interactable.interactEvent += Loot;
    }

    /// <summary>
    /// Opens the container in the loot window and raises lootEvent.
    /// </summary>
    void Loot()
    {
        LootUI.instance.OpenForContainer(itemContainer, true);

        if (lootEvent != null)
        {
            lootEvent(this);
        }
    }
}
