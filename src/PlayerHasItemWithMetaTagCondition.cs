/*
 * Passes when at least one inventory item satisfies CompareMany over the required meta tags, using
 * the not and or settings.
 */
using UnityEngine;
using System.Linq;

public class PlayerHasItemWithMetaTagCondition : Condition {

	public string[] metaTags;
	public bool or;
	public bool not;

	public override bool OnCheckCondition (object o) {
		return Inventory.instance.items.Where(item => metaTags.CompareMany(not, or, requiredMetaTag => item.metaTags.Contains(requiredMetaTag))).FirstOrDefault() != null;
	}
}
