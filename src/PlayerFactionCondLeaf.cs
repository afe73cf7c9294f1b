/*
 * Reads the player's faction stats from the blackboard on every update and compares the chosen
 * faction's value against threshold. The leaf succeeds when the comparison holds and fails
 * otherwise.
 */
using UnityEngine;
using BTree;

/// <summary>
/// Succeeds if the PlayerFactionStat value on the player comparison operator with the given integer threshold.
/// </summary>
public class PlayerFactionCondLeaf : Behavior
{
    // Inspector fields.
    public FactionType faction;
    public CompareType compareType;
    public int threshold;
    public string playerFactionDataKey = "PlayerFaction";

    protected override BTStatus BehaviorUpdate()
    {
        UnitFactionStats playerFaction = _data.GetObjectData<UnitFactionStats>(playerFactionDataKey);
        if(playerFaction)
        {
            int value = playerFaction.GetValue(faction);
            // The faction value is the left operand and threshold the right. For example, value 30
            // and threshold 20 succeed only for a comparison that holds for 30 against 20.
            bool success = CompareHelper.Compare(value, threshold, compareType);
            if(success)
            {
                return BTStatus.Success;
            }
            else
            {
                return BTStatus.Failure;
            }
        }
        else
        {
            // A missing stats object is logged as an error and treated as Failure rather than
            // throwing.
            Debug.LogError(name + " did not find reference to player faction.", this);
            return BTStatus.Failure;
        }
    }
}
