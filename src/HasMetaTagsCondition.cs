/*
 * Tests the tags of a MetaTag against the tags list through CompareHelper.CompareMany, using the
 * or and not flags.
 */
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
        // When the field is blank, the MetaTag is looked up from each call's parameter.
        MetaTag found = metaTag;
        if (found == null)
        {
            // The component found here is not stored in the field, so each call resolves it from
            // its own parameter.
            found = o.GetOrFindComponent<MetaTag>();
        }
        if (found != null)
        {
            return CompareHelper.CompareMany(tags, not, or, delegate(string s)
            {
                return found.tags.Contains(s);
            });
        }
        else
        {
            // When no MetaTag is found, the check fails regardless of not.
            return false;
        }
    }
}
