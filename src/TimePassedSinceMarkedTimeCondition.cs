/*
 * Compares the seconds since a MarkTimeAction's marked time against threshold, looking on this
 * object when no reference is set.
 */
using UnityEngine;

public class TimePassedSinceMarkedTimeCondition : Condition {
	public MarkTimeAction markTimeScript;
	public float threshold;
	public CompareType compareType;

	public override bool OnCheckCondition (object o) {
		if (markTimeScript == null) {
			markTimeScript = GetComponent<MarkTimeAction>();
		}
		if (markTimeScript) {
			var timePasssed = Time.time - markTimeScript.markedTime;
			return CompareHelper.Compare(timePasssed, threshold, compareType);
		} else {
			// Without a MarkTimeAction an error is logged and the condition fails.
			Debug.LogError("TimePassedSinceMarkedTimeCondition "+name+" requires markTimeScript reference", this);
		}
		return false;
	}
}
