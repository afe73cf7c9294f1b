/*
 * Hooks effect application or removal to the start or end of a named GameEvent, chosen by the two
 * flags, and OnDestroy detaches the same handler under the same flags. If the lookup yields no
 * event, nothing is hooked.
 */
using UnityEngine;

public class ApplyEffectsOnEvent : EffectApplier {

	public string eventName;
	public bool onEventEnd;
	public bool unApplyEffects;

	GameEvent gameEvent;

	protected override void Start() {
		gameEvent = EventMaster.GetEvent(eventName);

		if (gameEvent) {
			if (onEventEnd) {
				if (unApplyEffects) {
					gameEvent.endAction += UnApplyEffects;
				} else {
					gameEvent.endAction += ApplyEffects;
					// An event that is not active counts as already ended, so the effects are
					// applied at once.
					if (!gameEvent.IsEventActive()) {
						ApplyEffects();
					}
				}
			} else {
				if (unApplyEffects) {
					gameEvent.startAction += UnApplyEffects;
				} else {
					gameEvent.startAction += ApplyEffects;
					if (gameEvent.IsEventActive()) {
						ApplyEffects();
					}
				}
			}
		}
	}

	protected override void OnDestroy() {
		base.OnDestroy();
		if (gameEvent) {
			if (onEventEnd) {
				if (unApplyEffects) {
					gameEvent.endAction -= UnApplyEffects;
				} else {
					gameEvent.endAction -= ApplyEffects;
				}
			} else {
				if (unApplyEffects) {
					gameEvent.startAction -= UnApplyEffects;
				} else {
					gameEvent.startAction -= ApplyEffects;
				}
			}
		}
	}
}
