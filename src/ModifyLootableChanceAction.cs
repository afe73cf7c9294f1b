/*
 * Changes one chance value inside a lootable, either a whole group's chance or one item's chance
 * in a group, by setting, adding or multiplying.
 */
using UnityEngine;

public class ModifyLootableChanceAction : MonoBehaviour, IAction {

    public Lootable target;
    public bool modGroupChance;
    public int groupIndex, lootIndex;
    public ModifyType modType;
    public float amount;

    public void DoAction(object o)
    {
        if(target == null)
        {
            target = GetComponent<Lootable>();
        }
        // An out-of-range group or item index makes the call do nothing. For example, groupIndex 2
        // needs at least three groups.
        if(target != null && target.lootGroups.Count > groupIndex)
        {
            if (modGroupChance)
            {
                target.lootGroups[groupIndex].chance = AdjustValue(target.lootGroups[groupIndex].chance);
            }
            else if(target.lootGroups[groupIndex].items.Count > lootIndex)
            {
                target.lootGroups[groupIndex].items[lootIndex].chance = AdjustValue(target.lootGroups[groupIndex].items[lootIndex].chance);
            }
        }
    }

    /// <summary>
    /// For example, chance 0.5 with amount 0.2 gives 0.2 for Set, 0.7 for Add and 0.1 for Multiply,
    /// and stays 0.5 for any other type. The result is not clamped.
    /// </summary>
    float AdjustValue(float originalValue)
    {
        switch (modType)
        {
            case ModifyType.Set:
                return amount;
            case ModifyType.Add:
                return originalValue + amount;
            case ModifyType.Multiply:
                return originalValue * amount;
				default: return originalValue;
        }
    }
}
