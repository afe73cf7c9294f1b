using UnityEngine;

/// <summary>
/// Sets a float parameter on an Animator, using the one on this object if none is set.
/// </summary>
public class AnimatorFloatAction : MonoBehaviour, IAction
{

    public Animator animator;
    public string variable;
    public float val;

    int _varID;

    protected void Start()
    {
        if (!animator)
            animator = GetComponent<Animator>();

        // The parameter hash is computed once here, so changing variable after Start has no
        // effect.
        _varID = Animator.StringToHash(variable);
    }

    public void DoAction(object o)
    {
        animator.SetFloat(_varID, val);
    }
}
