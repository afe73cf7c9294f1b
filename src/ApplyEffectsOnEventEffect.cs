/*
 * While this effect is applied, the GameEvent's start applies every Effect on effectsTransform and
 * its end unapplies them.
 */
using UnityEngine;

public class ApplyEffectsOnEventEffect : Effect {
	public GameEvent gameEvent;
	public Transform effectsTransform;

	Effect[] _effects;

	protected override void OnApply() {
		gameEvent.startAction += OnEventBegin;
		gameEvent.endAction += OnEventEnd;
		if (gameEvent.IsEventActive()) {
			OnEventBegin();
		}
	}

	protected override void OnRemove() {
		if (gameEvent.IsEventActive()) {
			OnEventEnd();
		}
		gameEvent.startAction -= OnEventBegin;
		gameEvent.endAction -= OnEventEnd;
	}

	void OnEventBegin() {
		// The list is read again at each start, so OnEventEnd unapplies the set that was last
		// applied.
		_effects = effectsTransform.GetComponents<Effect>();
		foreach (Effect e in _effects) {
			e.Apply();
		}
	}

	void OnEventEnd() {
		foreach (Effect e in _effects) {
			e.UnApply();
		}
	}
}
