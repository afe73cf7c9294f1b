/*
 * Plays a sound on some health changes of this object's UnitStats. It listens for post-change
 * health updates and compares each new value with the last one it stored. After a random roll
 * succeeds, it picks the drop or the gain clip.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundOnHealthChange : MonoBehaviour
{
    public AudioClip healthDropSound;
    public AudioClip healthGainSound;
    [Range(0.0F, 1.0F)]
    public float chance = 0.3F;

    private float _lastHealth;

    private UnitStats _unitStats;

    public void OnHealthChange(float oldVal, float newHealth)
    {
        // With the default chance of 0.3, about 3 in 10 health changes go on past this roll.
        if (!RandomExtensions.Roll(chance)) { return; }
        // Direction is decided against _lastHealth rather than the oldVal argument.
        if (healthDropSound && newHealth < _lastHealth)
        {
            // A drop sound never cuts off a clip that is already playing, but a gain sound
            // restarts the source.
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().clip = healthDropSound;
                GetComponent<AudioSource>().Play();
            }
        }
        else if (healthGainSound && newHealth > _lastHealth)
        {
            GetComponent<AudioSource>().clip = healthGainSound;
            GetComponent<AudioSource>().Play();
        }
        _lastHealth = newHealth;
    }

    private void Start()
    {
        _unitStats = GetComponent<UnitStats>();
        // Without a UnitStats component no observer is registered, so no sound is ever played.
        if (_unitStats)
        {
            _lastHealth = _unitStats.GetStat(UnitStat.Health);
            _unitStats.AddPostChangeObserver(UnitStat.Health, OnHealthChange);
        }
    }

}
