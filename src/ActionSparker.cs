using UnityEngine;

/// <summary>
/// This extension of the Conditional component does an action if previously set conditions are met.
/// Does not check for conditions on the action object. Is a MonoBehaviour.
/// </summary>
public class ActionSparker : Conditional
{
    public GameObject actionGameObject;

    /// <summary>
    /// Parameterless overload for Invoke and UnityEvent callers; conditions and actions both
    /// receive null.
    /// </summary>
    public virtual void SparkAction()
    {
        SparkAction(null, null);
    }

    /// <summary>
    /// Runs the actions on actionGameObject, or on this object when that is unset. Nothing happens
    /// unless this component's own conditions pass.
    /// </summary>
    public virtual void SparkAction(object conditionParam, object actionParam)
    {
        if (CheckConditions(conditionParam))
        {
            try
            {
                GameObject go = actionGameObject;
                if(go == null)
                {
                    go = gameObject;
                }
                if (go != null)
                {
                    go.RunActions(actionParam);
                }
            }
            catch (MissingReferenceException e)
            {
                Debug.LogWarning(e.Message);
            }
        }
    }

    /// <summary>
    /// Passes the same value to both the conditions and the actions.
    /// </summary>
    public virtual void SparkAction(object param)
    {
        SparkAction(param, param);
    }
    /// <summary>
    /// Undoes every reversible action on the target. Actions that do not implement
    /// IReversibleAction are skipped.
    /// </summary>
    public virtual void SparkUndoAction(object conditionParam, object actionParam)
    {
        if (CheckConditions(conditionParam))
        {
            GameObject go = actionGameObject;
            if (go == null)
            {
                go = gameObject;
            }
            IAction[] actions = go.GetInterfaces<IAction>();
            foreach (IAction action in actions)
            {
                IReversibleAction reversible = action as IReversibleAction;
                if (reversible != null)
                {
                    reversible.UndoAction(actionParam);
                }
            }
         }
    }

    public virtual void SparkUndoAction(object param)
    {
        SparkUndoAction(param, param);
    }

    public virtual void SparkUndoAction()
    {
        SparkUndoAction(null, null);
    }
}

public class ActionSparkerAction : ActionSparker, IAction
{
    public float delay = 0f;
    /// <summary>
    /// The parameter is ignored; the spark always runs with null parameters.
    /// </summary>
    public void DoAction(object o)
    {
        if (delay > 0)
        {
            // Delayed sparks go through Invoke, so they are dropped if this component is disabled
            // or destroyed first.
            Invoke("SparkAction", delay);
        }
        else
        {
            SparkAction();
        }
    }
}
