/*
 * Checks whether a GameObject has a component whose type is named by scriptName, optionally also
 * searching parents and children. The object is the parameter's GameObject, or this one when there
 * is none. The type is resolved from its name at runtime, and GetComponentInGameObject is invoked
 * through reflection with that type.
 */
using System;
using System.Reflection;
using UnityEngine;
public class HasComponentCondition : Condition
{
    public string scriptName;
    public bool searchParents;
    public bool searchChildren;

    public override bool OnCheckCondition(object o)
    {
        GameObject go = o.GetGameObject();
        if (go == null)
        {
            go = gameObject;
        }
        // An empty name is logged as an error, but execution continues.
        if (scriptName.Length == 0)
        {
            Debug.LogError(name + " scriptName needs to be populated in HasComponentCondition " + name, this);
        }
        // Type.GetType must be able to resolve the name; names it cannot resolve make the check
        // fail.
        Type scriptType = Type.GetType(scriptName);
        if (scriptType != null)
        {
            // The method is looked up by its name string, so renaming GetComponentInGameObject
            // breaks this call.
            MethodInfo customGetComponent = typeof(HasComponentCondition).GetMethod("GetComponentInGameObject");
            MethodInfo generic = customGetComponent.MakeGenericMethod(scriptType );
            object result = generic.Invoke(this, new object[] { go });
            // The result is either the component or null.
            return result == null ? false : true;
        }
        return false;
    }

    public T GetComponentInGameObject<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return null;
        }
        T comp = go.GetComponent<T>();
        // Parents are searched only when the object itself lacks the component; children are
        // searched only after that.
        if (comp == null && searchParents)
        {
            comp = go.GetComponentInParent<T>();
        }
        if (comp == null && searchChildren)
        {
            comp = go.GetComponentInChildren<T>();
        }
        return comp;
    }
}
