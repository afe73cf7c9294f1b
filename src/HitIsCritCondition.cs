/*
 * Passes only for a HitMessage parameter whose meta tags include Critical; any other parameter
 * fails.
 */
using System;
using System.Linq;
using UnityEngine;

public class HitIsCritCondition : Condition
{
    public override bool OnCheckCondition(object o)
    {
        HitMessage hit = o as HitMessage;
        if (hit != null && hit.metaTags.Contains(HitMessageMetaTag.Critical))
        {
            return true;
        }
        return false;
    }
}
