/*
 * Checks every 3 seconds whether the player is within distance of this unit. It plays the music as
 * a looping track when the player enters that range and fades it out when they leave. Death or
 * disabling also fades the music out.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GameUnit))]
public class MusicWhileGameUnitAlive : MonoBehaviour
{
    public AudioClip music;
    public float distance = 50f;

    void Start()
    {
        StartCoroutine(CheckDistanceCoroutine());
        GetComponent<GameUnit>().deathEvent += OnDeath;
    }

    void OnDeath ()
    {
        StopAllCoroutines();
        MusicMaster.FadeOut(music);
    }

    IEnumerator CheckDistanceCoroutine ()
    {
        // The player's transform is taken once, so Player.instance must exist when Start runs.
        Transform playerTransform = Player.instance.transform;

        bool musicPlaying = false;
        // Squared distances avoid a square root. A distance of 50 gives a threshold of 2500.
        float sqrDistance = distance * distance;

        while (true)
        {
            float sqrDist = (playerTransform.position - transform.position).sqrMagnitude;
            // musicPlaying records only this component's own calls, so each entry starts the music
            // once and each exit fades it once.
            if (!musicPlaying)
            {
                if (sqrDist < sqrDistance)
                {
                    MusicMaster.instance.loop = true;
                    // interrupt is true, so any track already playing is replaced.
                    MusicMaster.Play(music, true);
                    musicPlaying = true;
                }
            }
            else
            {
                if (sqrDist >= sqrDistance)
                {
                    MusicMaster.instance.loop = false;
                    MusicMaster.FadeOut();
                    musicPlaying = false;
                }
            }
            yield return new WaitForSeconds(3f);
        }
    }

    void OnDisable()
    {
        if (MusicMaster.instance != null)
            MusicMaster.FadeOut(music);
    }
}
