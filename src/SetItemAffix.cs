/*
 * Counts this item toward its item set while applied, raising the set count on apply and lowering
 * it on removal.
 */
using UnityEngine;

public class SetItemAffix : ItemAffix
{
    public ItemSetEnum setID;

    public override void ApplyEffect()
    {
        ItemSetMaster.IncreaseSetCount(setID);
    }

    public override void RemoveEffect()
    {
        ItemSetMaster.DecreaseSetCount(setID);
    }

    public override string description
    {
        get
        {
            return ItemSetMaster.GetSetDescription(setID) + "\n";
        }
    }
}
