using UnityEngine;

/// <summary>
///     Helper for working with Action Interfaces
/// </summary>
public static class ActionHelper
{
    /// <summary>
    ///     Runs all of the actions on a given game object if present.
    /// </summary>
    /// <param name="go">Template game object with IActions attached.</param>
    /// <param name="data">Data to pass along to each IAction</param>
    public static void RunActions(this GameObject go, object data)
    {
        // Null or destroyed objects are skipped with no error.
        if (go)
        {
            // Interfaces are fetched on every call, so components added at runtime take part. Each
            // action receives the same data object.
            IAction[] actions = go.GetInterfaces<IAction>();
            foreach (IAction action in actions)
            {
                action.DoAction(data);
            }
        }
    }


    /// <summary>
    ///     Runs all actions on the given game object if present.
    /// </summary>
    /// <param name="go"></param>
    public static void RunActions(this GameObject go)
    {
        RunActions(go, null);
    }
}
