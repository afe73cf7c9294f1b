/*
 * Passes while input is in gamepad mode, inverted by not.
 */
using UnityEngine;

public class UsingGamepadCondition : Condition {
	public bool not;

	public override bool OnCheckCondition (object o) {
		return InputMode.usingGamepad ^ not;
	}
}
