using UnityEngine;

public class ItemActivatedCondition : Condition {

    Item _item;

    /// <summary>
    /// Returns true if the item's active state is true.
    /// </summary>
    public override bool OnCheckCondition(object o)
    {
        // _item is only set in Start, so a check before Start or without an Item component throws.
        if (_item.isActive)
        {
            return true;
        }
        return false;
    }

    protected override void Start()
    {
        base.Start();
        _item = GetComponent<Item>();
    }
}
