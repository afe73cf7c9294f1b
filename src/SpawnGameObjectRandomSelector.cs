/*
 * Picks one immediate child spawner by weight and spawns through it. The pick comes either from
 * the object's virtual position, so the same place always gets the same choice, or from
 * UnityEngine.Random. Conditions are checked on this object and, optionally, on each child.
 */
using UnityEngine;

public class SpawnGameObjectRandomSelector : SpawnGameObject 
{
    public bool checkConditionsOnChildren = false;
    public bool positionBased = true;

    public override GameObject OnSpawn()
    {
        if ( !CheckConditions()) { return null; }
        SpawnGameObject[] possibles = transform.GetComponentsInOnlyImmediateChildren<SpawnGameObject>();
        // Having no child spawners yields null before any selection is made.
        if (possibles.Length < 1) { return null; }
        WeightedSelector<SpawnGameObject> selector = new WeightedSelector<SpawnGameObject>();
        foreach(SpawnGameObject possible in possibles)
        {
            // With checkConditionsOnChildren set, children that fail their conditions are left out
            // and add nothing to the total weight.
            if (checkConditionsOnChildren && !possible.CheckConditions()) { continue; }
            selector.Add(possible, possible.weight);
        }

        Vector3 virtualPosition = transform.GetVirtualPosition();
        float pickValue;
        if (positionBased)
        {
            // The virtual position's x and y feed the pick in place of UnityEngine.Random, so the
            // value is repeatable for a given position within the range 0 to the total weight.
            pickValue = RandomLibrary.Range(virtualPosition.x, virtualPosition.y, 0.0F, selector.GetTotalWeight());
        }
        else
        {
            pickValue = UnityEngine.Random.Range(0.0F, selector.GetTotalWeight());
        }
        SpawnGameObject chosen = selector.Select(pickValue);
        // A null selection is passed on as null; otherwise the chosen child's own Spawn runs,
        // including its events and actions.
        return chosen != null ? chosen.Spawn() : null;
    }
}
