/*
 * A trigger volume that fades in its clip when a player collider enters and the inherited
 * conditions pass, and fades out once the last player collider has left. It counts every collider
 * tagged Player or PlayerPart, because a player made of several colliders raises enter and exit
 * events for each one.
 */
using UnityEngine;

/// <summary>
/// Causes the background music to fade in on player collide.
/// Fades out on exit.
/// </summary>
public class MusicArea : Conditional
{
	public AudioClip music;
	public bool loop = true;
	int _playerCollidersInside;
    
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" || other.tag == "PlayerPart")
        {
            _playerCollidersInside++;
            // Conditions are checked for every entering collider, so a later collider can start
            // the music even when earlier ones failed the check.
            if (CheckConditions())
            {
                MusicMaster.instance.loop = loop;
                MusicMaster.FadeIn(music);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" || other.tag == "PlayerPart")
        {
            // Clamped so an exit without a counted enter cannot push the count below zero.
            _playerCollidersInside = Mathf.Max(0, _playerCollidersInside - 1);
            if (_playerCollidersInside > 0)
                return;
            MusicMaster.instance.loop = false;
            MusicMaster.FadeOut(music);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Fades out only when this area's clip is the one playing, leaving other areas' music
        // alone.
        if (MusicMaster.instance && MusicMaster.instance.clip == music)
        {
            MusicMaster.instance.loop = false;
            MusicMaster.FadeOut();
        }
    }

}
