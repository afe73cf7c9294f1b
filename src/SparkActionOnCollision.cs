/*
 * Sparks actions when a collider enters this object's trigger. Two flags decide whether the
 * entering GameObject or null goes to the conditions and to the actions.
 */
using UnityEngine;

public class SparkActionOnCollision : ActionSparker
{
    public bool passCollidingGOToConditions = true;
    public bool passCollidingGOTOActions = true;

    void OnTriggerEnter(Collider other)
    {
        object conditionsParam = (passCollidingGOToConditions) ? other.gameObject : null;
        object actionsParam = (passCollidingGOTOActions) ? other.gameObject : null;
        SparkAction(conditionsParam, actionsParam);
    }
}
