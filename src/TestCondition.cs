/*
 * Returns the doesConditionPass field regardless of the argument.
 */
using UnityEngine;

public class TestCondition : Condition {

	public bool doesConditionPass = true;

	public override bool OnCheckCondition (object o) {
		return doesConditionPass;
	}
}
