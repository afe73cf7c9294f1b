using UnityEngine;

public class DamageGameUnitAction : MonoBehaviour, IAction
{
    public GameUnit target;
    public bool findGameUnitInParentsOfParam, findGameUnitInChildrenOfParam;
    public HitMessage hit;
    public bool randomizeAndCrit;
    public float critChance = 0.1f, critMuliplier = 2;

    public void DoAction(object o)
    {
        // A found target is stored, so later calls keep hitting it regardless of the parameter.
        if (target == null && o != null)
        {
            target = ObjectExtensions.GetOrFindComponent<GameUnit>(o, findGameUnitInParentsOfParam, findGameUnitInChildrenOfParam);
        }
        if (target != null)
        {
            // The configured hit is copied so randomizing and crits never alter the template
            // shared by later calls.
            HitMessage newHit = hit.Copy();
            if (randomizeAndCrit)
            {
                newHit.RandomizeAndCrit(critChance, critMuliplier);
            }
            target.OnGameUnitHit(newHit);
        }
    }
}
