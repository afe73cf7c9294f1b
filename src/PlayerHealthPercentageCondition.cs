/*
 * Compares the player's health as a fraction of max health against percentageThreshold; the stats
 * are cached from the player transform at Start.
 */
using UnityEngine;

public class PlayerHealthPercentageCondition : Condition {
	[Range(0f, 1f)]
	public float percentageThreshold = 0.5f;
	public CompareType compareType;

	private UnitStats _playerStats;

	public override bool OnCheckCondition (object o) {
		float maxHealth = _playerStats.GetStat(UnitStat.MaxHealth);
		float health = _playerStats.GetStat(UnitStat.Health);
		// Zero max health or non-positive health fails outright; otherwise 30 health of 60 max
		// compares 0.5.
		if (maxHealth != 0 && health > 0) {
			float percentage = health / maxHealth;
			return CompareHelper.Compare(percentage, percentageThreshold, compareType);
		}

		return false;
	}

	protected override void Start() {
		base.Start();

		_playerStats = Framework.playerTransform.GetComponent<UnitStats>();
	}
}
