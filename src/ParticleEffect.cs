/*
 * On apply, plays the assigned particle system, or else the first one found on this object or its
 * children.
 */
using UnityEngine;

public class ParticleEffect : Effect
{
    // properties

    public ParticleSystem particles;
    
    // functions

    protected override void OnApply()
    {
        base.OnApply();
        if (particles == null)
        {
            particles = GetComponentInChildren<ParticleSystem>();
        }
        if (particles != null)
        {
            particles.Play();
        }
    }
}
