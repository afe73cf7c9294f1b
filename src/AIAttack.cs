using UnityEngine;
using System;

/// <summary>
/// An AI unit's attack. Attack tells listeners through attackEvent, which carry out the hit, and
/// picks the time until the unit may attack again.
/// </summary>
public class AIAttack : MonoBehaviour {
	public float attackDuration = 1f;
	[Tooltip("The time between attacks varies by up to this much either way")]
	public float attackDurationVariance = 0f;

	public event Action attackEvent;

	private float _variedAttackDuration;

	/// <summary>
	/// The time the current attack takes, e.g. duration 2 with variance 0.5 gives 1.5 to 2.5.
	/// </summary>
	public float variedAttackDuraiton {
		get { return _variedAttackDuration; }
	}

	public void Attack() {
		_variedAttackDuration = attackDuration + UnityEngine.Random.Range(-attackDurationVariance, attackDurationVariance);
		if (attackEvent != null) {
			attackEvent();
		}
	}

	void Awake() {
		_variedAttackDuration = attackDuration;
	}
}
