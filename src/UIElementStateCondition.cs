/*
 * Passes when a UIElement's shown state equals requiredState; with no UIElement found it passes.
 */
using UnityEngine;

public class UIElementStateCondition : Condition {
	public UIElement target;
	public bool requiredState;

	public override bool OnCheckCondition (object o) {
		if (target == null) {
			target = GetComponent<UIElement>();
		}
		if (target != null) {
			return target.shownState == requiredState;
		}
		return true;
	}
}
