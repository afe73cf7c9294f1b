/*
 * Delays a spawn group unit's despawn until its conditions allow it. Once Despawn is called, a
 * loop checks every five seconds an overridable internal condition and then every Condition
 * component on conditionTransform. Only when all of them pass does it notify the group and destroy
 * the object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Attempts to despawn the unit given some condition, regardless of death.
/// </summary>
public class ConditionalDespawnSpawnGroupUnit : SpawnGroupUnit
{
    public Transform conditionTransform;
    private bool _markedForDespawn;

    public override void Despawn()
    {
        // Despawn returns at once, and the removal happens later from the coroutine, which runs on
        // this component.
        StartCoroutine(DespawnCheckCoroutine());
    }

    IEnumerator DespawnCheckCoroutine()
    {
        while (true)
        {
            bool allConditionsMet = true;

            if (CheckInternalConditions())
            {
                // With no condition transform set, only the internal check decides.
                if (conditionTransform)
                {
                    Condition[] conditions = conditionTransform.GetComponents<Condition>();
                    foreach (Condition condition in conditions)
                    {
                        if (!condition.CheckCondition())
                        {
                            allConditionsMet = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                allConditionsMet = false;
            }

            if (allConditionsMet)
            {
                group.OnSpawnDead(this);
                Destroy(gameObject);
            }

            // The wait comes after the check, so the first check happens on the same frame as
            // Despawn.
            yield return new WaitForSeconds(5);
        }
    }

    protected virtual bool CheckInternalConditions()
    {
        return true;
    }
}
