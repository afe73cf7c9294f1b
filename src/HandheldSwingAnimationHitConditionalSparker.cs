/*
 * Turns each hit reported by the linked swing animation into a conditional spark, subscribing in
 * Start and choosing which hit data, if any, is passed on.
 */
using UnityEngine;

public class HandheldSwingAnimationHitConditionalSparker : ConditionalSparker
{
	public HandheldSwingAnimation swingAnimation;

	public bool sendHitGameObjectAsParam;

	public bool sendHitMessageAsParam = true;

	protected override void Start()
	{
		base.Start();
		if (swingAnimation != null)
		{
			swingAnimation.swingHitEvent += OnSwingHit;
		}
		else
		{
			Debug.LogError(name + " requires a swing animation reference", this);
		}
	}

	private void OnSwingHit(RaycastHit rayHit, HitMessage hitmessage)
	{
		// The hit message wins, and the hit object is sent only when the message option is off.
		if (sendHitMessageAsParam)
		{
			SparkConditional(hitmessage);
		}
		else if (sendHitGameObjectAsParam)
		{
			SparkConditional(rayHit.transform.gameObject);
		}
		else
		{
			SparkConditional();
		}
	}
}
