using UnityEngine;


/// <summary>
/// Sparks with no data whenever the watched item's stack count changes, using this object's Item if
/// none is set.
/// </summary>
public class SparkActionOnStackCountChanged : ActionSparker
{
	public Item targetItem;

    protected override void Start()
    {
        base.Start();

        if (targetItem == null)
        {
            targetItem = GetComponent<Item>();
        }

        // Only subscribes if the assert finds an item; otherwise nothing is ever sparked.
        if (targetItem.AssertNotNull())
        {
            targetItem.stackCountChangeEvent += OnStackCountChanged;
        }
    }

    void OnStackCountChanged(Item item, int newCount)
    {
        SparkAction();
    }
}
