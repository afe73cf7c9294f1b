using UnityEngine;




public class AddLootToGameUnitAction : MonoBehaviour, IAction
{
    public LootableGameUnit targetGameUnit;
    public Lootable loot;
    public bool searchParamParents;
    public bool searchParamChildren;

    public void DoAction(object o)
    {
        if (targetGameUnit == null)
        {
            // The found unit is cached in the field, so later calls ignore their argument.
            targetGameUnit = o.GetOrFindComponent<LootableGameUnit>(searchParamParents, searchParamChildren);
        }

        if (targetGameUnit != null)
        {
            Item[] items = loot.GenerateLootArray();

            targetGameUnit.itemContainer.AddItems(items);
        }
    }
}
