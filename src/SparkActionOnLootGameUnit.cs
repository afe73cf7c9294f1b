using UnityEngine;




/// <summary>
/// Sparks when the watched lootable unit is looted, using this object's unit if none is set.
/// </summary>
public class SparkActionOnLootGameUnit : ActionSparker
{
    public LootableGameUnit targetUnit;
    public bool forwardGameUnit;

    protected override void Start()
    {
        targetUnit = targetUnit ? targetUnit : GetComponent<LootableGameUnit>();

        if (targetUnit)
            targetUnit.lootEvent += targetUnit_lootEvent;
    }

    void targetUnit_lootEvent(LootableGameUnit obj)
    {
        // With forwardGameUnit set, the looted unit becomes the action argument; otherwise the
        // argument is null.
        object o = forwardGameUnit ? obj : null;

        SparkAction(o);
    }
}
