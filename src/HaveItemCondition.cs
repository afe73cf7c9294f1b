/*
 * Passes when GetItemByPrefab finds an inventory item for itemPrefab; not inverts.
 */
using UnityEngine;

public class HaveItemCondition : Condition
{

    public GameObject itemPrefab;
    public bool not;
    public override bool OnCheckCondition(object o)
    {
        Item item = Inventory.instance.GetItemByPrefab(itemPrefab);
        if (item)
        {
            return !not;
        }
        return not;
    }
}
