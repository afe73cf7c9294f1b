using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class SparkActionOnTriggerStay : Conditional
{
    public GameObject actionsGO; //by default will use this game object for interfaces. Placing game object on actions GO is not required


    IAction[] _actions;

    /// <summary>
    /// Runs every physics step for each collider that stays inside and meets the conditions, so
    /// actions here must tolerate repeated calls.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (CheckConditions(other.gameObject))
        {
            foreach (IAction action in _actions)
            {
                action.DoAction(other.gameObject);
            }
        }
    }


    protected override void Start()
    {
        base.Start();

        if (actionsGO == null)
        {
            actionsGO = gameObject;
        }

        // Gathered once in Start; _actions stays null until Start has run.
        _actions = actionsGO.GetInterfaces<IAction>();
    }
}
