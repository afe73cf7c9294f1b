/*
 * Passes when the Item found from the parameter has exactly the configured rarity. A missing item
 * logs an error and fails.
 */
using UnityEngine;

public class ItemRarityCondition : Condition {
    public ItemRarity rarity;
    public override bool OnCheckCondition(object o)
    {
        Item item = o.GetOrFindComponent<Item>();
        if (item != null)
        {
            return item.rarity == rarity;
        }
        else
        {
            Debug.LogError(name + " ItemRarityCondition requires item parameter.", this);
            return false;
        }
    }
}
