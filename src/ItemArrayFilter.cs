/*
 * Returns the items for which the subclass's DoesItemBelong is true, in input order, as a new
 * array; an empty input gives an empty array.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class ItemArrayFilter : MonoBehaviour
{
	public Item[] Filter(IEnumerable<Item> items)
    {
        List<Item> returnItems = new List<Item>();

        foreach (Item i in items)
        {
            if (DoesItemBelong(i))
            {
                returnItems.Add(i);
            }
        }

        return returnItems.ToArray();
    }

    public abstract bool DoesItemBelong(Item item);
}
