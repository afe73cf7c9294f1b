/// <summary>
/// Six standard trigger events, covering unit death, item equip changes, and player damage and
/// dodging.
/// </summary>
public enum StandardTrigger
{
    GameUnitDied,
    ItemEquipped,
    ItemUnequipped,
    PlayerDealtDamage,
    PlayerDamaged,
    PlayerDodged,
}
