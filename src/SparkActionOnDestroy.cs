/*
 * Sparks actions during destruction, after the base teardown has run.
 */
using UnityEngine;

public class SparkActionOnDestroy : ActionSparker
{
    protected override void OnDestroy()
    {
        base.OnDestroy();
        SparkAction();
    }
}
