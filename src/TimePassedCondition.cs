/*
 * Passes once more than time seconds have elapsed since the last reset; each sibling Conditional
 * meeting its conditions resets the clock.
 */
using UnityEngine;

public class TimePassedCondition : Condition {
	public bool prewarm;
	public float time;

	private float _lastTime;

	public override bool OnCheckCondition (object o) {
		if (Time.time > _lastTime + time) {
			return true;
		}

		return false;
	}

	protected override void Start () {
		base.Start();
		var conditonbals = GetComponents<Conditional>();
		foreach (var conditional in conditonbals) {
			conditional.conditionsMetEvent += OnConditionalSuccess;
		}

		_lastTime = Time.time;
		if (prewarm) {
			// Prewarm backdates the start by time, so the check passes as soon as any time has
			// passed since Start.
			_lastTime -= time;
		}
	}

	void OnDestroy () {
		// Unsubscribes from the same sibling Conditionals that Start subscribed to.
		var conditonbals = GetComponents<Conditional>();
		foreach (var conditional in conditonbals) {
			conditional.conditionsMetEvent -= OnConditionalSuccess;
		}
	}


	private void OnConditionalSuccess () {
		_lastTime = Time.time;
	}
}
