using UnityEngine;




public class AddLootToGameUnitAction : MonoBehaviour, IAction
{
    public LootableGameUnit targetGameUnit;
    public Lootable loot;
    public bool searchParamParents;
    public bool searchParamChildren;

    public void DoAction(object o)
    {
        LootableGameUnit target = targetGameUnit;
        if (target == null)
        {
            // With no unit set, each call finds its unit from its own argument.
            target = o.GetOrFindComponent<LootableGameUnit>(searchParamParents, searchParamChildren);
        }

        if (target != null)
        {
            Item[] items = loot.GenerateLootArray();

            target.itemContainer.AddItems(items);
        }
    }
}
