/*
 * Removes a component, found by its type name, from the target or from this object, and can also
 * remove this action.
 */
using UnityEngine;

public class DestroyComponentAction:MonoBehaviour,IAction{
    public string componentType;
    public GameObject target;
    public bool selfDestruct;
    public void DoAction(object o){
        if(target==null) target=gameObject;
        // The lookup uses a type-name string, and no match leaves the target unchanged.
        Component com = target.GetComponent(componentType);
        if (com)
        {
            Destroy(com);
        }
        if (selfDestruct) Destroy(this);
    }
}
