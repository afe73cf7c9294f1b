using UnityEngine;

/// <summary>
/// An item prefab with a count, e.g. one entry of a price or of a list of required items.
/// </summary>
[System.Serializable]
public class ItemCount
{
    public GameObject itemPrefab;
    public int count;

    public ItemCount(GameObject itemPrefab, int count)
    {
        this.itemPrefab = itemPrefab;
        this.count = count;
    }

    /// <summary>
    /// Returns a new ItemCount with the count multiplied; the original is left unchanged.
    /// </summary>
    public static ItemCount operator *(ItemCount itemCount, int multiplier)
    {
        return new ItemCount(itemCount.itemPrefab, itemCount.count * multiplier);
    }
}
