/*
 * Forwards an effect to modifiers on equipped items. Every item in the active item container that
 * has all requiredMetaTags lets each EffectModifier in its immediate children modify the effect.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

public class RemoteEffectModifierFromEquippedItem : EffectModifier
{
    // properties

    public string[] requiredMetaTags;

    // functions
    
    public override void ModifyEffect(Effect effect)
    {
        List<Item> items = GetEquippedItemsWithTags();
        foreach (Item item in items)
        {
            EffectModifier[] components = item.transform.GetComponentsInImmediateChildren<EffectModifier>();
            foreach (EffectModifier em in components)
            {
                em.ModifyEffect(effect);
            }
        }
    }

    private List<Item> GetEquippedItemsWithTags()
    {
        List<Item> allEquippedItems = Inventory.instance.activeItemContainer.items;
        List<Item> itemsWithTag = new List<Item>();
        foreach (Item item in allEquippedItems)
        {
            bool itemCorrect = true;
            // An item must carry every tag, and the first missing tag rejects it; an empty
            // requiredMetaTags array therefore matches all equipped items.
            foreach (string metaTag in requiredMetaTags)
            {
                if (!item.metaTags.Contains(metaTag))
                {
                    itemCorrect = false;
                    break;
                }
            }
            if (itemCorrect)
            {
                itemsWithTag.Add(item);
            }
        }
        return itemsWithTag;
    }
}
