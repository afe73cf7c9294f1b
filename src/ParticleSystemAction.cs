/*
 * Starts or stops a particle system, this object's by default, according to emission.
 */
using UnityEngine;

public class ParticleSystemAction : MonoBehaviour, IAction
{
	public ParticleSystem targetParticleSystem;
	public bool emission;

	public void DoAction(object o)
	{
        if (!targetParticleSystem){
			targetParticleSystem=GetComponent<ParticleSystem>();
		}

		if (targetParticleSystem){
            if (emission){
				targetParticleSystem.Play();
            } else {
				targetParticleSystem.Stop();
			}
		}
		else
		{
			// With no particle system, only a warning is logged.
			Debug.LogWarning(name + " requires a particle system reference.", this);
		}
	}
}
