/*
 * Picks one random node from the condition tree's traversal that carries an IAction and runs every
 * action on it. The incoming argument is not passed on.
 */
using System;
using UnityEngine;
using System.Linq;

public class ActionTree : ConditionTree, IAction
{
    public void DoAction(object o)
    {
        Transform[] ts = Traverse();

        Transform t = SelectTransform(ts);

        if (t)
            t.gameObject.RunActions();
    }

    protected virtual Transform SelectTransform(Transform[] transforms)
    {
        transforms = transforms.Where(n => n.gameObject.GetInterface<IAction>() != null).ToArray();


        // Integer Random.Range excludes its upper bound, so each index from 0 to Length-1 can be
        // chosen.
        if (transforms.Length > 0)
            return transforms[UnityEngine.Random.Range(0, transforms.Length)];
        else
            return null;
    }
}
