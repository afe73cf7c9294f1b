/*
 * Base for effects on a unit. It finds the parent's UnitStats and GameUnit before the base Apply
 * runs, and checks whether the effect carries a given tag.
 */
using UnityEngine;

public abstract class UnitEffect : DurationEffect {

    public UnitEffectTag[] unitEffectTags;
	protected UnitStats unitStats;
	protected GameUnit gameUnit;

    public bool HasTag(UnitEffectTag unitEffectTag) {
        if (unitEffectTags != null) {
            foreach (UnitEffectTag ueT in unitEffectTags) {
                if (ueT == unitEffectTag) {
                    return true;
                }
            }
        }
        return false;
    }

	public override void Apply () {
		// These are cached before base.Apply so that code run by base.Apply can use them.
		unitStats = transform.parent.GetComponent<UnitStats>();
		gameUnit = transform.parent.GetComponent<GameUnit>();
		base.Apply();
	}

	public override Effect Transfer(Transform target) {
		// Sends the transfer to the GameUnit found among the target's ancestors, or returns null
		// if there is none.
		GameUnit gu = target.GetComponentInAncestors<GameUnit>();
		if (gu) {
			return base.Transfer (gu.transform);
		} else {
			return null;
		}
	}
}
