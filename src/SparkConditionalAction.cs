/*
 * Passes the action parameter to a conditional so that it checks its conditions once.
 */
using UnityEngine;

public class SparkConditionalAction : MonoBehaviour, IAction 
{
    public Conditional targetConditional;

    public void DoAction(object o)
    {
        targetConditional.CheckConditions(o);
    }

    void Start()
    {
    }
}
