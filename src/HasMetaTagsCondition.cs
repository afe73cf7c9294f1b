using System;
using System.Linq;
using UnityEngine;

public class HasMetaTagsCondition : Condition
{
    [Tooltip("The meta tag component to check for tags. Leave blank to populate with parameter.")]
    public MetaTag metaTag;
    public string[] tags = new string[] { string.Empty };

    public bool or;
    public bool not;

    public override bool OnCheckCondition(object o)
    {
        // Once found, the MetaTag is kept in the field, so later calls ignore a different
        // parameter.
        if (metaTag == null)
        {
            metaTag = o.GetOrFindComponent<MetaTag>();
        }
        if (metaTag != null)
        {
            // Combines each tag result, all or any depending on or, with not applied by
            // CompareHelper.
            return CompareHelper.CompareMany(tags, not, or, delegate(string s)
            {
                return metaTag.tags.Contains(s);
            });
        }
        else
        {
            return false;
        }
    }
}
