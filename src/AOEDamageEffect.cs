/*
 * On apply, sends each collider on the physical layer within damageRadius its own copy of the
 * damage hit through an OnHit message. Colliders without line of sight are skipped when requireLOS
 * is set. With linearDropoff, each copy's powers are scaled down by distance before sending.
 */
using UnityEngine;

public class AOEDamageEffect : Effect, IHitMessageSource
{
    public HitMessage damage;
    public float damageRadius = 3f;
    public float minDistance = 1f;
    public bool linearDropoff = false;
    public bool requireLOS = true;

    protected override void OnApply()
    {
        DealAOEDamage(damage);
    }

    protected void DealAOEDamage(HitMessage hit)
    {
        Collider[] colliders = Physics.OverlapSphere(transform.position, damageRadius, LayerMaskMaster.GetMask(LayerMaskType.Physical));
        foreach (Collider c in colliders)
        {
            if (requireLOS && !CheckLOS(c.transform))
            {
                continue;
            }
            // A fresh copy per target keeps one collider's dropoff scaling from carrying over to
            // the next.
            HitMessage copy = hit.Copy();
            ApplyDistanceScaling(copy, c.transform);
            c.transform.SendMessage("OnHit", copy, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void ApplyDistanceScaling(HitMessage hit, Transform other)
    {
        if (!linearDropoff)
        {
            return;
        }
        if (hit != null && other)
        {
            float dist = Vector3.Distance(transform.position, other.position);
            // Lerp clamps its fraction to 0..1, so with radius 3 a collider whose transform is 1.5
            // away gets 0.5, and one at 3 or beyond gets 0.
            float scalar = Mathf.Lerp(1f, 0f, dist / damageRadius);
            hit.ScalePowers(scalar);
        }
    }

    private bool CheckLOS(Transform hitTransform)
    {
        if (MathLibrary.CheckLineOfSight(transform, hitTransform, LayerMaskMaster.GetMask(LayerMaskType.Physical), damageRadius))
        {
            return true;
        }
        return false;
    }

    public HitMessage hitMessage
    {
        get { return damage; }
    }
}
