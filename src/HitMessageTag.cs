/*
 * Declares two independent tag enums for hit messages: fourteen damage-kind tags and ten meta
 * tags.
 */
using UnityEngine;

public enum HitMessageTag {
    Axe,
    Slash,
    Pierce,
    Pick,
    HolyDamage,
    ToPlayer,
    Blunt,
    Heat,
    Cold,
    Poison,
    Explosion,
    Dig,
    CurseDamage,
    Bleed,
}

/// <summary>
/// Separate from HitMessageTag, so their numbers overlap: Critical and Axe are both 0.
/// </summary>
public enum HitMessageMetaTag {
	Critical,
	FromPlayer,
	CanDestroyAncientRuins,
	CanSacrificeAncientHeart,
	BonusTreasureDigLoot,
	HuntingArrow,
	NotForceful,
	Ancient,
	Crippling,
	Draegan,
}
