/*
 * Augments the player's unit stats by each listed value times an optional Scalar while applied,
 * and reverses those amounts on removal.
 */
using UnityEngine;

public class PlayerStatDurationEffect : DurationEffect
{
    public UnitStatValue[] statChanges;
    public Scalar scalar;

    private UnitStats _unitStats;
    private float _scaleVal = 1f;

    protected override void OnApply()
    {
        _unitStats = Player.instance.transform.GetComponent<UnitStats>();
        if (!_unitStats)
        {
            return;
        }
        if (scalar)
        {
            // The scale is captured at apply time so removal subtracts what was added: value 10
            // with scalar 1.5 adds 15 and later removes 15.
            _scaleVal = scalar.scalar;
        }
        foreach (UnitStatValue statChange in statChanges)
        {
            _unitStats.AugmentStat(statChange.stat, statChange.value * _scaleVal);
        }
    }

    protected override void OnRemove()
    {
        // No UnitStats at apply time means nothing was added, so nothing is taken away.
        if (!_unitStats)
        {
            return;
        }
        foreach (UnitStatValue statChange in statChanges)
        {
            _unitStats.AugmentStat(statChange.stat, -statChange.value * _scaleVal);
        }
    }

    public override string description
    {
        get
        {
            string s = string.Empty;
            float multiplier = 1f;
            if (scalar != null)
            {
                // The description reads the scalar live, so its text can differ from the amounts
                // captured at apply time.
                multiplier = scalar.scalar;
            }
            foreach (UnitStatValue v in statChanges)
            {
                s += "\n" + v.value * multiplier + " " + v.stat.ToString();
            }
            return s;
        }
    }
}
