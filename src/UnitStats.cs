/*
 * Typed front end over Stats that casts UnitStat keys to int and installs the validators that keep
 * health and combat stamina in range. Awake installs the validators first and then applies
 * initialStats in array order, so every initial value passes through them. Lowering a maximum also
 * pulls the current value down through its validator, and CritMultiplier falls back to 2 when
 * nothing set it.
 */
using UnityEngine;
using System;

/// <summary>
/// The UnitStats component and class provides simple accessor methods for setting and getting stats
/// Use this class to set up valid values for each stat.
/// Example: a unit can have a maximum boundary of MaxHealth, such that its health can never go above 
/// its maximum.
/// </summary>
public class UnitStats : Stats {

    /// <summary>
    /// MaxHealth comes before Health because the Health validator clamps to the current MaxHealth;
    /// reversed, Health would be clamped against whatever MaxHealth held before.
    /// </summary>
    public UnitStatValue[] initialStats = new UnitStatValue[] {
        new UnitStatValue(UnitStat.MaxHealth, 1.0f),
        new UnitStatValue(UnitStat.Health, 1.0f),
    };

    /// <summary>
    /// Drops the bool from the base call, so callers cannot tell whether the value changed.
    /// </summary>
    public void SetStat(UnitStat key, float val) {
        base.SetStat((int)key, val);
    }

    public void AugmentStat(UnitStat key, float augment) {
        base.AugmentStat((int)key, augment);
    }

    public void AugmentStat(UnitStatValue statVal) {
        AugmentStat(statVal.stat, statVal.value);
    }

    /// <summary>
    /// Scales only the augment, not the current stat: value 5 with scalar 0.5 adds 2.5.
    /// </summary>
    public void AugmentStat(UnitStatValue statVal, float scalar) {
        AugmentStat(statVal.stat, statVal.value * scalar);
    }

    public float GetStat(UnitStat key) {
        return base.GetStat((int)key);
    }
    public void AddValidator(UnitStat key, Func<float, float> func) {
        base.AddValidator((int)key, func);
    }

    public void RemoveValidator(UnitStat key, Func<float, float> func) {
        base.RemoveValidator((int)key, func);
    }

    public void AddPreChangeObserver(UnitStat key, Action<float> preChangeObserver) {
        base.AddPreChangeObserver((int)key, preChangeObserver);
    }

    public void RemovePreChangeObserver(UnitStat key, Action<float> preChangeObserver) {
        base.RemovePreChangeObserver((int)key, preChangeObserver);
    }

    public void AddPostChangeObserver(UnitStat key, Action<float, float> postChangeObserver) {
        base.AddPostChangeObserver((int)key, postChangeObserver);
    }

    public void RemovePostChangeObserver(UnitStat key, Action<float, float> postChangeObserver) {
        base.RemovePostChangeObserver((int)key, postChangeObserver);
    }

    private void Awake() {
        AddValidator(UnitStat.Health, (x) => {
            float max = GetStat(UnitStat.MaxHealth);
            // Example with MaxHealth 10: setting 15 stores 10 and setting -3 stores 0.
            if (x > max) {
                x = max;
            }
            if (x <= 0) {
                x = 0;
            }
            return x;
        });

        AddValidator(UnitStat.MaxHealth, (x) => {
            if(x < 0) {
                x = 0;
            }
            // Runs before the new maximum is stored: with Health 8, lowering MaxHealth from 10 to
            // 6 first sets Health to 6, which the Health validator accepts against the old maximum
            // of 10.
            float health = GetStat(UnitStat.Health);
            SetStat(UnitStat.Health, Mathf.Min(x, health));
            return x;
        });

        AddValidator(UnitStat.CombatStamina, (x) => {
            float max = GetStat(UnitStat.MaxCombatStamina);
            if(x > max) {
                x = max;
            }
            if(x <= 0) {
                x = 0;
            }
            return x;
        });

        AddValidator(UnitStat.MaxCombatStamina, (x) => {
            if(x < 0) {
                // A negative maximum becomes 1 here, unlike MaxHealth, which clamps to 0.
                x = 1;
            }
            float stamina = GetStat(UnitStat.CombatStamina);
            SetStat(UnitStat.CombatStamina, Mathf.Min(x, stamina));
            return x;
        });

        foreach (UnitStatValue val in initialStats) {
            SetStat(val.stat, val.value);
        }
        // Zero is treated as unset, giving a default critical multiplier of 2.
        if(GetStat(UnitStat.CritMultiplier) == 0) {
            SetStat(UnitStat.CritMultiplier, 2f);
        }
    }

    /// <summary>
    /// Sums Food and SpecialStamina; hasStamina is true only while that sum is above zero.
    /// </summary>
    public float totalStamina { get { return GetStat(UnitStat.Food) + GetStat((UnitStat.SpecialStamina)); } }
    public bool hasStamina {
        get {
            return totalStamina > 0f;
        }
    }
}

[Serializable]
public class UnitStatValue : ICloneable, IDescription {
    public UnitStat stat;
    public float value;

    public UnitStatValue() {

    }

    public UnitStatValue(UnitStat stat, float value) {
        this.stat = stat;
        this.value = value;
    }

    #region ICloneable implementation

    public object Clone() {
        return MemberwiseClone();
    }

    #endregion

    public string description {
        get {
            // Formats as the value, a space, the stat name and a newline, such as 5 MaxHealth
            // followed by a line break.
            return value + " " + stat.ToString() + "\n";
        }
    }

    public Transform transform {
        get {
            return null;
        }
    }
}
