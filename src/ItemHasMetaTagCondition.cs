/*
 * Tests whether the assigned item, or an Item parameter when none is assigned, has metaTag among
 * its meta tags; not inverts.
 */
using UnityEngine;

public class ItemHasMetaTagCondition : Condition
{
    public string metaTag;
    public Item item;
    public bool not;

    public override bool OnCheckCondition(object o)
    {
        Item i = item;
        if (i == null)
        {
            i = o as Item;
        }
        if (i != null)
        {
            return i.metaTags.Contains(metaTag) ^ not;
        }
        else
        {
            // When there is no item, it logs an error and fails regardless of not.
            Debug.LogError(name + " ItemHasMetaTagCondition needs reference to item", this);
            return false;
        }
    }
}
