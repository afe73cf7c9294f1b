/*
 * Sparks when the player's health stat changes, watching it through a post-change observer that is
 * added on enable and removed on disable.
 */
using UnityEngine;

public class PlayerDamageTakenConditionalSparker : ConditionalSparker
{
	public bool sparkOnHealthGain;

	private float _lastHealth;

	private UnitStats _unitStats;

	private void OnEnable()
	{
		_unitStats = Player.unitStats;
		if (_unitStats != null)
		{
			// Seeds the baseline, so the first drop is measured from the health at enable time.
			_lastHealth = _unitStats.GetStat(UnitStat.Health);
			_unitStats.AddPostChangeObserver(UnitStat.Health, OnHealthChange);
		}
	}

	private void OnDisable()
	{
		if (_unitStats != null)
		{
			_unitStats.RemovePostChangeObserver(UnitStat.Health, OnHealthChange);
		}
	}

	private void OnHealthChange(float oldVal, float val)
	{
		// When set, every health change sparks, up or down, and the stored baseline is not
		// updated.
		if (sparkOnHealthGain)
		{
			SparkConditional();
		}
		else if (val < _lastHealth)
		{
			SparkConditional();
			_lastHealth = val;
		}
		else
		{
			_lastHealth = val;
		}
	}
}
