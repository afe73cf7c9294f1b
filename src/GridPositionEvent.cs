using UnityEngine;

/// <summary>
/// Base for components that react when the player moves into another island grid cell.
/// </summary>
public abstract class GridPositionEvent : MonoBehaviour
{
    protected virtual void Start()
    {
        IslandPlacement.instance.playerGridLocChangedEvent += OnChangeGridPos;
    }

    protected virtual void OnDestroy()
    {
        if (IslandPlacement.instance)
        {
            IslandPlacement.instance.playerGridLocChangedEvent -= OnChangeGridPos;
        }
    }

    /// <summary>
    /// Called each time the player's grid cell changes.
    /// </summary>
    protected abstract void OnChangeGridPos();
}
