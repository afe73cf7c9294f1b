/*
 * When the GameUnit dies, plays every simultaneous clip at this position, then one random
 * deathSounds clip. That clip plays on this object's source, on SoundMaster's quick source or at
 * this position, depending on the two flags.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundOnDeath : MonoBehaviour
{
    public bool useSoundMaster = false;
    public bool useSoundMasterAtPos = false;
    [Tooltip("Plays one of these clips at random on death")]
    public AudioClip[] deathSounds;
    [Tooltip("All of these clips play on death")]
    public AudioClip[] simultaneousDeathSounds;
	
    private GameUnit gameUnit;
	
    // Use this for initialization
    void Start ()
    {
        gameUnit = GetComponent<GameUnit>();
        // Without a GameUnit, nothing subscribes and no death sound ever plays.
        if (gameUnit)
        {
            gameUnit.deathEvent += OnDeath;
        }
    }
	
    void OnDeath ()
    {
        foreach (AudioClip clip in simultaneousDeathSounds)
            SoundMaster.PlayAtLoc (clip, transform.position);

        // The simultaneous clips still play even when deathSounds is empty.
        if (deathSounds == null || deathSounds.Length < 1)
            return;
        
        AudioClip randomClip = deathSounds[Random.Range(0, deathSounds.Length)];
        if (!useSoundMaster)
        {
            GetComponent<AudioSource>().clip = randomClip;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            // useSoundMasterAtPos matters only when useSoundMaster is set.
            if (useSoundMasterAtPos)
                SoundMaster.PlayAtLoc(randomClip, transform.position);
            else
                SoundMaster.PlayQuick(randomClip);
        }
    }
}
