/*
 * When interacted with, passes its configured text to GUIMaster to show as info text.
 */
using UnityEngine;

public class InfoTextOnInteract : InteractionReceiver
{
	public string text;
	
	public override void OnInteract()
	{
		GUIMaster.ShowInfoText(text);
	}
}
