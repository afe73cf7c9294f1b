using UnityEngine;





/// <summary>
/// Sparks its actions each time this component or its object is disabled.
/// </summary>
public class SparkActionsOnDisable : ActionSparker
{
    void OnDisable()
    {
        SparkAction();
    }
}
