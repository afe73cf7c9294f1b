/*
 * Sparks actions for modifier inputs that register an event, using the modifier list from the
 * input manager read once in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SparkActionOnControlButtonPressed : ActionSparker
{
    IEnumerable<InputName> modifiers;

    protected override void Start()
    {
        base.Start();
        modifiers = SaltInputManager.instance.modifierInputs;
    }

    void Update()
    {
        // Each modifier with an event this frame sparks separately. For example, two modifiers
        // with events give two sparks in one frame.
        foreach (InputName modifier in modifiers)
        {
            if (SaltInputManager.instance.GetAxisData(modifier).hadEvent)
            {
                SparkAction();
            }
        }
    }
}
