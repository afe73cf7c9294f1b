/*
 * Base for conditional hit modifiers: each subclass supplies CheckConditions, and when it passes,
 * Run scales the hit's powers by scalar and then adds hitMod.
 */
using UnityEngine;

public abstract class ConditionalHitMessageModifier : MonoBehaviour {

    public HitMessage hitMod;

    public float scalar = 1f;

    public void Run(HitMessage hit, RaycastHit rayHit)
    {
        if (CheckConditions(hit, rayHit))
        {
            ModifyHitMessage(hit, rayHit);
        }
    }

    protected void ModifyHitMessage(HitMessage hit, RaycastHit rayHit)
    {
        // Scaling comes before the addition, so hitMod itself is not scaled; a scalar of 1 skips
        // the pass.
        if (scalar != 1f)
            hit.ScalePowers(scalar);

        hit.Add(hitMod);
    }


    protected abstract bool CheckConditions(HitMessage hit, RaycastHit rayHit);
    
}
