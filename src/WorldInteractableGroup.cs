using UnityEngine;

/// <summary>
/// Marks a group of WorldInteractables that belong together, for components that take the group
/// in place of a single interactable.
/// </summary>
public class WorldInteractableGroup : MonoBehaviour
{
}
