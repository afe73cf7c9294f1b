/*
 * Behavior-tree leaf that triggers an AIAttack taken from shared tree data, rate-limited by that
 * attack's varied duration.
 */
using UnityEngine;
using BTree;

public class AIAttackLeaf : Behavior {
	public string aiAttackDataKey = "AIAttack";

	AIAttack _aiAttack;
	float _lastAttackTime = float.NegativeInfinity;

	#region Behavior implementation

	protected override void OnIntialize ()
	{
		_aiAttack = _data.GetObjectData<AIAttack>(aiAttackDataKey);
	}

	protected override void OnTerminate ()
	{
	}

	protected override BTStatus BehaviorUpdate ()
	{
		if (_aiAttack == null) { return BTStatus.Failure; }

		// The first update always attacks, because the last attack time starts at negative
		// infinity; while cooling down the leaf returns Failure.
		if (Time.time > _lastAttackTime + _aiAttack.variedAttackDuraiton) {
			_aiAttack.Attack();
			_lastAttackTime = Time.time;
			return BTStatus.Success;
		} else {
			return BTStatus.Failure;
		}
	}

	#endregion
}
