/*
 * Passes the hit-modifier condition only when the struck object has a GameUnit ancestor facing
 * within 90 degrees of the player's facing (positive dot product), that is, when the player
 * strikes from behind.
 */
using UnityEngine;

public class BehindTargetConditionalHitModifier : ConditionalHitMessageModifier 
{
    protected override bool CheckConditions(HitMessage hit, RaycastHit rayHit)
    {
        GameUnit gameUnit = rayHit.transform.GetComponentInAncestors<GameUnit>();

        if(gameUnit)
        {
            Vector3 targetForward = gameUnit.transform.forward;
            Vector3 thisForward = Player.instance.transform.forward;

            if(Vector3.Dot(targetForward, thisForward) > 0 )
            {
                return true;
            }
        }

        return false;
    }
}
