using UnityEngine;

/// <summary>
/// A lootable in the world, opened through the WorldInteractable on it or its children. Its loot
/// is generated into the container on the first opening.
/// </summary>
public class LootableObject : Lootable
{
    [Tooltip("While locked, interacting opens nothing")]
    public bool isLocked;

    protected bool itemsGenerated;

    protected override void Start()
    {
        base.Start();

        WorldInteractable interactable = GetComponentInChildren<WorldInteractable>();

        if (interactable)
        {
            interactable.interactEvent += OnInteract;
        }
    }

    void OnInteract()
    {
        if (isLocked)
        {
            return;
        }

        if (!itemsGenerated)
        {
            GenerateLoot();
            itemsGenerated = true;
        }

        LootUI.instance.OpenForContainer(itemContainer, true);
    }
}
