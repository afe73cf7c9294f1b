/// <summary>
/// Tags a UnitEffect carries (UnitEffect.HasTag). Stored by number, so append new tags at the end.
/// </summary>
public enum UnitEffectTag
{
}
