/*
 * Reports this unit's removal to its SpawnGroup. It uses the death event of a GameUnit in its
 * children if one exists, and otherwise reports when the object is destroyed.
 */
using UnityEngine;

/// <summary>
/// Detects destruction so that we can mark spawn position as vacant.
/// </summary>
public class SpawnGroupUnit : MonoBehaviour
{
    public SpawnGroup group;
    private bool _notifyGroupOnDestroy;

    void Start()
    {
        GameUnit gu = GetComponentInChildren<GameUnit>();
        if (gu)
        {
            gu.deathEvent += OnDeath;
        }
        else
        {
            // Without a GameUnit, destruction is the only signal that the unit is gone.
            _notifyGroupOnDestroy = true;
        }
    }

    void OnDestroy()
    {
        if (_notifyGroupOnDestroy)
        {
            if (group)
            {
                group.OnSpawnDead(this);
            }
        }
    }

    public virtual void Despawn()
    {
        // Despawn reports to the group before destroying, so the group frees the position even
        // though no death occurs.
        if (group)
        {
            group.OnSpawnDead(this);
        }

        Destroy(gameObject);
    }

    void OnDeath()
    {
        if (group)
        {
            group.OnSpawnDead(this);
        }
    }
}
