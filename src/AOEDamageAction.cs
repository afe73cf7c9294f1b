/*
 * Deals area damage: it gathers colliders within damageRadius on the mask for maskType, keeps
 * those with a HitableSurface that pass the optional line-of-sight and condition checks, and sends
 * each one its own copy of the damage message. DoAction ignores its argument and always uses the
 * configured damage.
 */
using UnityEngine;

public class AOEDamageAction : MonoBehaviour, IAction
{
    public HitMessage damage;
    public LayerMaskType maskType = LayerMaskType.Physical;

    public bool linearDropoff;
    public bool requireLOS = true;

    public float damageRadius = 3f;
    public float minDistance = 1f;

    public GameObject HitGameObjectConditions;


    public void DoAction(object o)
    {
        DealAOEDamage(hitMessage);
    }

    protected void DealAOEDamage(HitMessage hit)
    {
        Collider[] colliders = Physics.OverlapSphere(transform.position, damageRadius,
            LayerMaskMaster.GetMask(maskType));
        foreach (Collider collider in colliders)
        {
            HitableSurface surface = collider.GetComponent<HitableSurface>();

            if (!surface)
                continue;

            if (requireLOS)
            {
                if (!CheckLOS(collider.transform))
                {
                    continue;
                }
            }

            // The condition object is optional. When it is set, its check on the collider's game
            // object must pass or that collider is skipped.
            if (HitGameObjectConditions && !HitGameObjectConditions.CheckConditionsOnGameObject(collider.gameObject))
                continue;

            // Each surface gets its own copy, so scaling the damage for one target does not change
            // what the next target receives.
            HitMessage c = hit.Copy();
            c.transform = transform;
            ApplyDistanceScaling(c, collider.transform);

            surface.OnHit(c);
        }
    }


    void ApplyDistanceScaling(HitMessage hit, Transform other)
    {
        // With dropoff off, every surface that passes the checks takes full damage, however far
        // away it is.
        if (!linearDropoff)
            return;

        if (hit != null && other)
        {
            float distance = Vector3.Distance(transform.position, other.position);

            // Mathf.Lerp clamps its factor to 0..1. With radius 3, a target 1.5 away gets 0.5, and
            // one whose transform lies past 3 gets 0.
            float multiplier = Mathf.Lerp(1f, 0f, distance / damageRadius);

            hit.ScalePowers(multiplier);
        }
    }


    bool CheckLOS(Transform hitTransform)
    {
        // Line of sight always uses the Physical mask, whatever maskType the overlap used.
        if (MathLibrary.CheckLineOfSight(transform, hitTransform, LayerMaskMaster.GetMask(LayerMaskType.Physical),
            damageRadius))
        {
            return true;
        }

        return false;
    }




    public HitMessage hitMessage
    {
        get
        {
            return damage;
        }
    }




    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, damageRadius);
    }
}
