/*
 * Passes when any component of a HitMessage parameter has the tag hitTypeTag and a power that
 * passes the threshold comparison, which is Greater by default.
 */
using UnityEngine;

public class HitTypePowerCondition : Condition
{
    public HitMessageTag hitTypeTag;
    public float threshold;
    public CompareType compareType = CompareType.Greater;

    public override bool OnCheckCondition(object o)
    {
        HitMessage hit = o as HitMessage;
        if (hit != null)
        {
            foreach (HitMessageComponent hc in hit.components)
            {
                // Several components may share the tag; one passing component is enough.
                if (hc.tag == hitTypeTag)
                {
                    if (CompareHelper.Compare(hc.power, threshold, compareType))
                    {
                        return true;
                    }
                }
            }
        }
        // Parameters that are not hits, and hits with no match, fail.
        return false;
    }
}
