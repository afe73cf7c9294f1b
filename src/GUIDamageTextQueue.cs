/*
 * Turns a hit's damage amount into queued text, using critStyle for critical hits.
 */
using System;
using System.Linq;
using UnityEngine;

public class GUIDamageTextQueue : GUITextQueue
{
	public GUIStyle critStyle;

	public void AddText(float amount, HitMessage hit)
	{
		if (amount == 0)
		{
			return;
		}

		GUIStyle style = defaultStyle;

		if (hit.metaTags.Contains(HitMessageMetaTag.Critical))
		{
			style = critStyle;
		}

		int roundedAmount = Mathf.RoundToInt(amount);

		// Nonzero amounts that round to zero, such as 0.3, still show as 1.
		if (roundedAmount == 0)
		{
			roundedAmount = 1;
		}

		AddText(roundedAmount.ToString(), style);
	}
}
