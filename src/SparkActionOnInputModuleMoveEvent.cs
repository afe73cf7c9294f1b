/*
 * Sparks with no data each time the SaltInputModule raises its move event. It uses the module on
 * this object when none is set; with neither, it never subscribes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SparkActionOnInputModuleMoveEvent : ActionSparker
{
    public SaltInputModule inputModule;

    protected override void Start()
    {
        base.Start();
        if (inputModule == null)
        {
            inputModule = GetComponent<SaltInputModule>();
        }

        if (inputModule != null)
            inputModule.moveEvent += inputModule_moveEvent;
    }

    void inputModule_moveEvent()
    {
        SparkAction();
    }
}
