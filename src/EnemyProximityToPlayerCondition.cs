/*
 * Scans every registered AITarget, skipping disabled or dead ones. It returns as soon as one
 * target's distance to the player satisfies the comparison; not inverts the result.
 */
using UnityEngine;

public class EnemyProximityToPlayerCondition : Condition
{

    public float distance = 30;
    public CompareType compareType;
    public bool not;

    public override bool OnCheckCondition(object o)
    {
        foreach(AITarget aiTarget in AITarget.aiTargetScripts)
        {
            if (!CheckAIConditions(aiTarget)) continue;

            float dist;
            Vector3 dPos = Player.instance.transform.position - aiTarget.transform.position;
            dist = dPos.sqrMagnitude;
            
            // Compares squared values, so a distance of 30 is compared against 900.
            if (CompareHelper.Compare(dist, distance * distance, compareType))
            {
                return !not;
            }
        }
        // When no target qualifies, including when the list is empty, the result is not.
        return not;
    }

    bool CheckAIConditions(AITarget aiTarget)
    {
        if (aiTarget.disabled) return false;

        GameUnit gu = aiTarget.GetComponent<GameUnit>();
        // Targets without a GameUnit count as alive.
        if (gu && gu.isDead) return false;

        return true;
    }
}
