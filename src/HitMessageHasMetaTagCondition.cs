/*
 * Tests a HitMessage parameter's meta tags against metaTags through CompareHelper.CompareMany,
 * using or and not.
 */
using System;
using System.Linq;
using UnityEngine;

public class HitMessageHasMetaTagCondition : Condition
{
    public HitMessageMetaTag[] metaTags;
    public bool or;
    public bool not;

    public override bool OnCheckCondition(object o)
    {
        HitMessage hit = o as HitMessage;
        if (hit != null)
        {
            return CompareHelper.CompareMany(metaTags, not, or, delegate (HitMessageMetaTag s)
            {
                return hit.metaTags.Contains(s);
            });
        }
        // Parameters that are not a HitMessage fail regardless of not.
        return false;
    }
}
