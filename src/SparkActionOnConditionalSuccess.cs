/*
 * Sparks actions whenever a chosen Conditional reports its conditions met, subscribing in Start.
 */
using UnityEngine;

public class SparkActionOnConditionalSuccess : ActionSparker
{
    [Tooltip("Leave this blank to automatically get conditional on this game object")]
    public Conditional targetConditional;
    
    protected override void Start()
    {
        base.Start();
        if(targetConditional == null)
        {
            // This sparker is itself a Conditional, so GetComponent can return this very component
            // when it is the first Conditional on the object.
            targetConditional = GetComponent<Conditional>();
        }

        if(targetConditional != null)
        {
            targetConditional.conditionsMetEvent += OnConditionsMet;
        }        
    }

    void OnConditionsMet()
    {
        SparkAction();
    }
}
