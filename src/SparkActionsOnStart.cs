/*
 * Sparks its actions once, right after the base Start finishes.
 */
using UnityEngine;

public class SparkActionsOnStart : ActionSparker
{
    protected override void Start()
    {
        base.Start();
        SparkAction();
    }
}
