/*
 * Passes when the renderer is visible, inverted by not; without a renderer it warns and yields
 * not.
 */
using UnityEngine;

public class VisibleByPlayerCondition : Condition {

	[Tooltip("The renderer to check if the player can see")]
	public Renderer targetRenderer;
	public bool not;

	public override bool OnCheckCondition (object o) {
		if (targetRenderer) {
			return targetRenderer.isVisible ^ not;
		} else {
			Debug.LogWarning(name + " VisibleByPlayerCondition requires target renderer reference", this);
		}
		return not;
	}
}
