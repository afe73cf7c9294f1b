/// <summary>
/// How rare an item is; Common is the default.
/// </summary>
public enum ItemRarity
{
    Common,
    Uncommon,
    Rare,
    Legendary
}
