/*
 * Each time conditions pass, applies every Effect that Start found on effectsTransform, or on this
 * transform.
 */
using UnityEngine;

public class EffectConditional : Conditional
{	
	public Transform effectsTransform;

	Effect[] _effects;
	
	protected override void ConditionsMet()
	{
		foreach(Effect effect in _effects)
		{
			effect.Apply();
		}
	}

	protected override void Start()
	{
		base.Start();
		
		if(!effectsTransform)
			effectsTransform = transform;

		_effects = effectsTransform.GetComponents<Effect>();
	}


}
