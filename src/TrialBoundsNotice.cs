/*
 * Polls every five seconds whether the player's grid cell lies beyond radius on either axis, and
 * while it does, shows a help-text notice under one fixed key. The notice stays at least five
 * seconds and is removed only after a check finds the player back inside; with radius 2, cell (3,
 * 0) counts as outside and cell (2, -2) as inside.
 */
using UnityEngine;
using System.Collections;

public class TrialBoundsNotice : MonoBehaviour 
{
	public int radius = 2;
	private string notice = "Thanks for playing Salt! If you have enjoyed this game, please support its development \nby purchasing the full version. You will be able to continue right where you left off\nin the trial, and you will unlock:\n- The full ocean filled with islands.\n- More island types containing new dangers and treasures.\n- Custom world seed selection.\n- Hardcore mode.\n- Frequent updates with new content and features.\n";

	void Start()
	{
		StartCoroutine(checkDistCoroutine());	
	}

	IEnumerator checkDistCoroutine()
	{
		while(true)
		{
			if(isOutsideBounds)
			{
				HelpText.instance.AddHelpText("outsideTrialBounds",notice);
				yield return new WaitForSeconds(5);
				while(isOutsideBounds)
				{
					yield return new WaitForSeconds(5);
				}
				HelpText.instance.RemoveHelpText("outsideTrialBounds");
			}
			yield return new WaitForSeconds(5);
		}
	}

	bool isOutsideBounds
	{
		get
		{
			GridPosition gridPos = IslandPlacement.instance.GetPlayerGridLoc();
			if(Mathf.Abs(gridPos.x) > radius || Mathf.Abs(gridPos.y) > radius)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
