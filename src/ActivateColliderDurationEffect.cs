/*
 * Keeps a collider disabled except for colliderLifetime seconds after each duration tick. Start
 * falls back to the collider on this object. Each tick stops and restarts the disable coroutine,
 * so ticks closer together than the lifetime keep the collider enabled without a gap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivateColliderDurationEffect : DurationEffect
{
    [SerializeField]
    public Collider toggleCollider;

    public float colliderLifetime = 5;

    private Coroutine disableRoutine;

    protected override void OnTick()
    {
        base.OnTick();
        if (toggleCollider)
        {
            toggleCollider.enabled = true;
            if (disableRoutine != null)
            {
                StopCoroutine(disableRoutine);
            }
            disableRoutine = StartCoroutine(DisableCollider());
        }
    }

    protected override void Start()
    {
        if (!toggleCollider)
        {
            toggleCollider = gameObject.GetComponent<Collider>();
        }
        if (toggleCollider)
        {
            toggleCollider.enabled = false;
        }
    }
    public IEnumerator DisableCollider()
    {
        yield return new WaitForSeconds(colliderLifetime);
        toggleCollider.enabled = false;
    }
}
