/*
 * When this AI gains a target, plays the clip unless music is already playing. On death it stops
 * the music if this clip is still current.
 */
using UnityEngine;

[RequireComponent(typeof(AITarget))]
public class MusicOnTarget : MonoBehaviour
{
    public AudioClip clip;
	
    // Use this for initialization
    void Start ()
    {
        GetComponent<AITarget>().targetSetEvent += OnTarget;
        GetComponent<GameUnit>().deathEvent += OnDeath;
    }

    void OnTarget (Transform target)
    {
        if (!SoundMaster.isMusicPlaying)
            SoundMaster.PlayMusic(clip);
    }
	
    void OnDeath ()
    {
        SoundMaster.StopMusic(clip);
    }
}
