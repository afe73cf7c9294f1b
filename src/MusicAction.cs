/*
 * Plays music, or fades it in or out, through MusicMaster, setting its loop flag first.
 */
using UnityEngine;

public class MusicAction : MonoBehaviour, IAction
{
	public AudioClip music;
	public bool fadeIn;
	public bool fadeOut;
	public bool interrupt;
	public bool loop;

	public void DoAction(object o)
	{

		if (music)
		{
			MusicMaster.instance.loop = loop;
			if (fadeIn)
			{
				MusicMaster.FadeIn(music);
			}
			else if (fadeOut)
			{
				MusicMaster.FadeOut(music);
			}
			else
			{
				MusicMaster.Play(music, interrupt);
			}
		}
		else
		{
			// With no clip, only fadeOut does anything, calling FadeOut without a clip.
			if (fadeOut)
			{
				MusicMaster.FadeOut();
			}
		}
	}
}
