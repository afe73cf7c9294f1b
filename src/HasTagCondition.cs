/*
 * Passes when the parameter's Transform has a Unity tag listed in tags, which defaults to Player;
 * not inverts.
 */
using System;
using System.Linq;
using UnityEngine;

public class HasTagCondition : Condition
{
    public bool not;
    public string[] tags = new string[] {"Player"};

    public override bool OnCheckCondition(object o)
    {
        Transform t = o.GetOrFindComponent<Transform>();
        if (t)
        {
            return tags.Contains(t.tag) ^ not;
        }
        else
        {
            // When no Transform is found, it warns and fails regardless of not.
            Debug.LogWarning("HasTagCondition requires a parameter", this);
            return false;
        }
    }
}
