/*
 * Selects the UI default through UIMaster.SelectDefault.
 */
using UnityEngine;

public class SelectDefaultGameObjectAction : MonoBehaviour, IAction
{
    public void DoAction(object o)
    {
        UIMaster.SelectDefault();
    }
}
