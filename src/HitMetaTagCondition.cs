/*
 * Passes when a HitMessage parameter has hasTag; not inverts, but parameters that are not hits
 * always fail.
 */
using UnityEngine;


public class HitMetaTagCondition : Condition {

    public HitMessageMetaTag hasTag;
    public bool not;

    public override bool OnCheckCondition (object o)
	{
		HitMessage hit = o as HitMessage;
		if (hit != null) {
			return hit.metaTags.Contains (hasTag) ^ not;
		}
		return false;
	}
}
