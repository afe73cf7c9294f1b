/*
 * Accepts items that have an ItemClickEffect component, except those tagged as a boat.
 */
using UnityEngine;

public class ItemClickEffectFilter : Filter
{
    public override bool DoesObjectBelong(object obj)
    {
        Item item = obj as Item;

        if (item != null)
        {
            return item.GetComponent<ItemClickEffect>() != null && !item.HasTag(ItemTag.Boat);
        }

        return false;
    }
}
