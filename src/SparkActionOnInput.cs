/*
 * Registers with InputMaster for one input type and sparks with no data whenever that input fires.
 */
using UnityEngine;
using UnityEngine.Events;

public class SparkActionOnInput : ActionSparker
{
    public InputActionType inputType;

    protected override void Start()
    {
        base.Start();
        InputMaster.Register(inputType, OnCorrectInput);
    }

    void OnCorrectInput()
    {
        SparkAction();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The handler is removed only while the InputMaster instance still exists.
        if (InputMaster.instance != null)
        {
            InputMaster.Unregister(inputType, OnCorrectInput);
        }
    }
}
