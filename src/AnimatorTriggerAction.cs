/*
 * Fires the named trigger on the assigned Animator; with none assigned it does nothing.
 */
using UnityEngine;

public class AnimatorTriggerAction : MonoBehaviour, IAction
{

    public string triggerName;
    public Animator animator;

    public void DoAction(object o)
    {
        if (animator)
        {
            animator.SetTrigger(triggerName);
        }
    }
}
