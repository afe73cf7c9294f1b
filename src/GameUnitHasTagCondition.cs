/*
 * Finds a GameUnit on the parameter or its parents. Its tags are tested against the tags array
 * through CompareHelper.CompareMany, using the or and not flags.
 */
using System;
using System.Linq;
using UnityEngine;

public class GameUnitHasTagCondition : Condition
{
    public string[] tags = new string[] { string.Empty };

    public bool or;
    public bool not;

    public override bool OnCheckCondition(object o)
    {
        GameUnit gu = o.GetOrFindComponentInParents<GameUnit>();
            
        if (gu != null)
        {
            return CompareHelper.CompareMany(tags, not, or, delegate(string s)
            {
                return gu.tags.Contains(s);
            });
        }
        else
        {
            // If no GameUnit is found, it logs a warning and fails, regardless of not.
            Debug.LogWarning(name + ": Parameter did not have GameUnit script on it or parents.", this);
            return false;
        }
    }
}
