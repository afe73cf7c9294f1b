/*
 * At Start, hands musicClip and its loop flag to the music player.
 */
using UnityEngine;

public class MusicOnStart : MonoBehaviour
{
	public AudioClip musicClip;
	public bool interrupt = false;
    public bool loop = false;

	void Start ()
	{
        MusicMaster.instance.loop = loop;
        MusicMaster.Play(musicClip, interrupt);
	}
}
