/*
 * Raises the updated event whenever the base class invokes OnUpdate, if there are subscribers.
 */
using UnityEngine;
using System;

public class LearningObservers : PeriodicUpdater
{
	public LearningObservers()
	{
	}

	public event EventHandler updated;

	protected override void OnUpdate ()
	{
		if (updated != null )
		{
			updated(this, EventArgs.Empty);
		}
	}
}
