/*
 * Calls a start hook, then schedules an end hook after a duration. Subclasses override both hooks.
 */
using UnityEngine;

public class DurationAction : MonoBehaviour, IAction
{
	public float duration;
	public float variance;
	public void DoAction(object o)
	{
		OnActionDurationStart();
		Invoke("OnActionDurationEnd", GetDuration());
	}

	protected virtual void OnActionDurationStart()
	{
	}

	protected virtual void OnActionDurationEnd()
	{
	}

	/// <summary>
	/// Variance adds a random offset. Duration 5 with variance 1 gives a value from 4 to 6.
	/// </summary>
	float GetDuration()
	{
		float dur = duration;
		if (variance > 0)
		{
            dur += Random.Range(-variance, variance);
		}
		return dur;
	}
}
