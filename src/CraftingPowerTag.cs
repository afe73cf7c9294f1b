/// <summary>
/// Kinds of crafting power that ingredients add up and crafting tree nodes require (CraftingPower).
/// Stored by number, so append new tags at the end.
/// </summary>
public enum CraftingPowerTag
{
}
