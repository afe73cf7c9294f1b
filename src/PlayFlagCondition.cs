/*
 * Passes when the named play flag's value equals requiredValue.
 */
using UnityEngine;

public class PlayFlagCondition : Condition {
	public string flagKey;
	public bool requiredValue = true;

	public override bool OnCheckCondition (object o) {
		return PlayFlags.instance.GetFlag(flagKey) == requiredValue;
	}
}
