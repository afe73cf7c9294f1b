/*
 * Turns the target on, or turns it off when deactivate is set; with no target it acts on its own
 * object.
 */
using UnityEngine;




public class ActivateGameObjectAction : MonoBehaviour, IAction
{
    
    public GameObject target;
    public bool deactivate;

    public void DoAction(object o)
    {
        if (target)
        {
            target.SetActive(!deactivate);
        }
        else
        {
            gameObject.SetActive(!deactivate);
        }
    }
}
