/*
 * Adds each listed stat change, multiplied by the optional scalar, to the player's UnitStats while
 * applied and subtracts it on removal; without UnitStats both do nothing.
 */
using UnityEngine;

public class PlayerStatAffix : ScalableItemAffix, IDescription
{
    public UnitStatValue[] statChanges;

    UnitStats _unitStats;
    /// <summary>
    /// Scale used at the last apply, which removal reuses so it subtracts exactly what was added
    /// even if the scalar has changed since; a value of 5 applied at scale 2 adds 10, and removal
    /// takes away 10.
    /// </summary>
    float _scaleVal = 1;

    public override void ApplyEffect()
    {
        if (!_unitStats)
        {
            return;
        }

        if (scalar)
        {
            _scaleVal = scalar.scalar;
        }

        foreach (UnitStatValue statVal in statChanges)
        {
            _unitStats.AugmentStat(statVal.stat, statVal.value * _scaleVal);
        }
    }

    public override void RemoveEffect()
    {
        if (!_unitStats)
        {
            return;
        }

        foreach (UnitStatValue statVal in statChanges)
        {
            _unitStats.AugmentStat(statVal.stat, -statVal.value * _scaleVal);
        }
    }

    protected override void Start()
    {
        _unitStats = Player.instance.transform.GetComponent<UnitStats>();
    }

    public override string description
    {
        get 
        {
            string value = string.Empty;
            float modifier = 1;

            // Uses the scalar's current value, so the text can differ from an applied effect that
            // used an older scale.
            if (scalar != null)
            {
                modifier = scalar.scalar;
            }

            foreach (UnitStatValue statVal in statChanges)
            {
                value += "\n" + statVal.value * modifier + " " + statVal.stat.ToString();
            }

            return value; 
        }
    }
}
