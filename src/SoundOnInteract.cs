/*
 * Plays clip on interaction, through SoundMaster by default, otherwise through this object's
 * AudioSource if it has one.
 */
using UnityEngine;

public class SoundOnInteract : InteractionReceiver
{
	public AudioClip clip;

	public bool useSoundMasterQuick = true;

	public override void OnInteract()
	{
		if (useSoundMasterQuick)
		{
			SoundMaster.PlayQuick(clip);
		}
		else if (GetComponent<AudioSource>())
		{
			if (clip)
			{
				GetComponent<AudioSource>().clip = clip;
			}

			GetComponent<AudioSource>().Play();
		}
	}
}
