/*
 * Passes when an ItemHolder reports itemPlaced; not inverts.
 */
using UnityEngine;

public class ItemPlacementSpotOccupiedCondition : Condition {
    public ItemHolder itemPlacementSpotScript;
    public bool not;

    public override bool OnCheckCondition(object o)
    {
        ItemHolder spot = itemPlacementSpotScript;
        // The holder is looked up in this order: the field, then the parameter, then this object.
        if (spot == null)
        {
            spot = o as ItemHolder;
            if (spot == null)
            {
                spot = GetComponent<ItemHolder>();
            }
        }
        if (spot)
        {
            if (spot.itemPlaced)
            {
                return !not;
            }
            return not;
        }
        // When there is no holder, it fails regardless of not.
        return false;
    }
}
