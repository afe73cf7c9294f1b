/*
 * Plays a quick one-shot clip when the item activates or deactivates, and skips whichever clip is
 * unassigned.
 */
#pragma warning disable 0649

using UnityEngine;

public class SoundOnItemActivate : MonoBehaviour {
	
	public AudioClip activateClip;
	public AudioClip deactivateClip;
	
	public SoundOnItemActivate()
	{
	}

    public void OnActivateItem()
    {
		if(activateClip)
        {
			SoundMaster.PlayQuick(activateClip);
        }
    }

    public void OnDeactivateItem()
    {
		if(deactivateClip)
		{
			SoundMaster.PlayQuick(deactivateClip);
		}
	}
}
