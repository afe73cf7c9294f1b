/*
 * Slows the parent unit by reductionPercent. It changes an AIMovement's moveSpeed if there is one,
 * and otherwise the PlayerMovement maximum speeds. It stores the exact amounts taken, so removal
 * adds them back instead of computing them again from the changed speeds.
 */
using UnityEngine;

public class ReduceSpeedUnitEffect : UnitEffect {

	public float reductionPercent = 0.5f;

	float _aiReductionAmount;
	float _forwardReduction;
	float _sidewaysReduction;
	float _backwardsReduction;

	protected override void OnApply() {
		Transform t = this.transform.parent;
		AIMovement aiMove = t.GetComponent<AIMovement>();

		if (aiMove) {
			float current = aiMove.moveSpeed;
			// For example, speed 6 at 0.5 stores 3 and leaves 3, and removal adds the stored 3
			// back.
			_aiReductionAmount = current * reductionPercent;
			aiMove.moveSpeed -= _aiReductionAmount;
			print("ai move speed is was " + current + " and is now " + aiMove.moveSpeed);
		} else {
			// These maxima are static, so the cut applies to player movement as a whole, not to
			// one instance.
			_forwardReduction = PlayerMovement.maxForwardSpeed * reductionPercent;
			_sidewaysReduction = PlayerMovement.maxSidewaysSpeed * reductionPercent;
			_backwardsReduction = PlayerMovement.maxBackwardsSpeed * reductionPercent;

			PlayerMovement.maxForwardSpeed -= _forwardReduction;
			PlayerMovement.maxSidewaysSpeed -= _sidewaysReduction;
			PlayerMovement.maxBackwardsSpeed -= _backwardsReduction;
		}
		
	}

	protected override void OnRemove() {
		Transform t = this.transform.parent;
		AIMovement aiMove = t.GetComponent<AIMovement>();
		if (aiMove) {
			aiMove.moveSpeed += _aiReductionAmount;
		} else {
			PlayerMovement.maxForwardSpeed += _forwardReduction;
			PlayerMovement.maxSidewaysSpeed += _sidewaysReduction;
			PlayerMovement.maxBackwardsSpeed += _backwardsReduction;
		}
	}

	public override bool CanApply(Transform target) {
		if (base.CanApply(target)) {
			// Applies only to targets that have a movement component to slow.
			if (target.GetComponent<AIMovement>() || target.GetComponent<PlayerMovement>()) {
				return true;
			}
		}
		return false;
	}
}
