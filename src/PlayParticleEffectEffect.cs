/*
 * Replays this object's particle system on each duration tick, and removes the effect on a tick if
 * Start found no particle system.
 */
using UnityEngine;

public class PlayParticleEffectEffect : DurationEffect
{
    private ParticleSystem _particleSystem;

    protected override void OnTick()
    {
        base.OnTick();
        if (_particleSystem)
        {
            _particleSystem.Play();
        }
        else
        {
            Remove();
        }
    }

    protected override void Start()
    {
        _particleSystem = gameObject.GetComponent<ParticleSystem>();
    }
}
