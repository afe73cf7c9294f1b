using UnityEngine;

/// <summary>
/// This object can spark actions on awake.
/// </summary>
public class SparkActionOnAwake : ActionSparker
{
    /// <summary>
    /// Fires during Awake, before Start runs on this or any other component.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        SparkAction();
    }
}
