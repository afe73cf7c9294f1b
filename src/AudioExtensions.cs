/*
 * Plays a clip on an AudioSource only if nothing is playing and the clip is set.
 */
using UnityEngine;

public static class AudioExtensions 
{
	public static void PlayIfFree(this AudioSource audio, AudioClip clip)
	{
		if(!audio.isPlaying && clip)
		{
			audio.clip = clip;
			audio.Play();
		}
	}
}
