/*
 * An effect that only holds a settable target transform.
 */
using UnityEngine;

public class TargetEffect : Effect
{
    // fields

    private Transform _target;

    // functions

    public Transform target
    {
        get { return _target; }
        set { _target = value; }
    }
}
