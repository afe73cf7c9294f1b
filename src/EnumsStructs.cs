/*
 * Shared enums for unit stats and upgrade slot counts, plus a serializable record tying a Unity
 * input name to an InputName and an axis direction.
 */
using System;
using UnityEngine;

public enum UnitStat
{
    MaxHealth,
    Health,
    Weight,
    MaxWeightSpeedReduction,
    Food,
    MaxFood,
    CombatStaminaRegenRate,
    CombatStaminaRecoveryDuration,
    CombatStaminaExhaustionDuration,
    Armor,
    SlashArmor,
    PierceArmor,
    PickArmor,
    AxeArmor,
    SpecialStamina,
    BluntArmor,
    HeatResist,
    ColdResist,
    PhysicalArmor,
    CombatStamina,
    MaxCombatStamina,
    CritChance,
    CritMultiplier,
    Strength,
    ExplosionArmor,
    Stunned,
    Fishing,
    PoisonResistance,
    HealthRegeneration,
    Adornment
};

/// <summary>
/// Marked serializable so Unity can save and edit these mappings inside serialized fields.
/// </summary>
[System.Serializable]
public struct UnityInputNameMapping
{
    public string unityInputName;
    public InputName inputName;
    public int axisDireciton;
}

public enum UpgradeSlotCount
{
    One,
    Many
}
