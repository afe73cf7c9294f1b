using UnityEngine;




/// <summary>
/// Sparks its actions each time this component or its object is enabled.
/// </summary>
public class SparkActionsOnEnable : ActionSparker
{
    public void OnEnable()
    {
        SparkAction();
    }
}
