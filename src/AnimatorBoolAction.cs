/*
 * Sets a bool parameter on the given Animator. With no animator set, it does nothing.
 */
using UnityEngine;

public class AnimatorBoolAction : MonoBehaviour, IAction
{
    public string paramName;
    public Animator animator;
    public bool newVal;

    public void DoAction(object o)
    {
        if (animator != null)
        {
            animator.SetBool(paramName, newVal);
        }
    }
}
