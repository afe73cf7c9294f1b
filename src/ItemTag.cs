/// <summary>
/// Twenty-three item tags, from Boots at 0 to Charm at 22.
/// </summary>
public enum ItemTag {
    Boots,
    MainHand,
    JustCrafted,
    Arrow,
    Affectable,
    Boat,
    Chest,
    Legs,
    Head,

    Hands, Wrist, Ear, Back, OffHand, Finger, Bow, Bait, Neck, Face, Quiver, Waist, Chest2, Charm,
}
