using UnityEngine;

/// <summary>
/// Sparks with no data on each update event of an ItemContainer, using this object's container if
/// none is set.
/// </summary>
public class SparkActionOnItemContainerUpdated : ActionSparker
{

    public ItemContainer itemContainer;

    protected override void Start()
    {
        base.Start();

        if (itemContainer == null)
        {
            itemContainer = GetComponent<ItemContainer>();
        }

        // Without a container, Start logs an error and nothing is ever sparked.
        if (itemContainer != null)
            itemContainer.updateContainerEvent += OnItemContainerUpdate;
        else
            Debug.LogError("SparkActionOnItemContainerUpdated requires refrence to ItemContainer", this);
    }

    void OnItemContainerUpdate()
    {
        SparkAction();
    }
}
