/*
 * Sends a copy of a configured hit to a game unit, taken from the target field or found from the
 * parameter.
 */
using UnityEngine;

public class DamageGameUnitAction : MonoBehaviour, IAction
{
    public GameUnit target;
    public bool findGameUnitInParentsOfParam, findGameUnitInChildrenOfParam;
    public HitMessage hit;
    public bool randomizeAndCrit;
    /// <summary>
    /// These two values are read only when randomizeAndCrit is set.
    /// </summary>
    public float critChance = 0.1f, critMuliplier = 2;

    public void DoAction(object o)
    {
        // With no target set, each call finds its unit from its own parameter.
        GameUnit unit = target;
        if (unit == null && o != null)
        {
            unit = ObjectExtensions.GetOrFindComponent<GameUnit>(o, findGameUnitInParentsOfParam, findGameUnitInChildrenOfParam);
        }
        if (unit != null)
        {
            // Copying keeps randomizing and crits from changing the configured hit, so each call
            // starts from the same values.
            HitMessage newHit = hit.Copy();
            if (randomizeAndCrit)
            {
                newHit.RandomizeAndCrit(critChance, critMuliplier);
            }
            unit.OnGameUnitHit(newHit);
        }
    }
}
