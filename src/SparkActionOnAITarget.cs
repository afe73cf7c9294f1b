/*
 * Sparks actions whenever the AITarget sets a target, falling back to the AITarget on this object
 * when none is assigned.
 */
using UnityEngine;

public class SparkActionOnAITarget : ActionSparker
{
    public AITarget aiTargetScript;

    protected override void Start()
    {
        base.Start();
        if(aiTargetScript == null)
        {
            aiTargetScript = GetComponent<AITarget>();
        }
        if(aiTargetScript != null)
        {
            aiTargetScript.targetSetEvent += OnAITargetSet;
        }
    }

    /// <summary>
    /// The new target is not forwarded, so actions receive no parameter.
    /// </summary>
    void OnAITargetSet(Transform target)
    {
        SparkAction();
    }
}
