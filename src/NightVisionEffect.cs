/*
 * While applied, raises the night vision modifier by nightVisionAmount when HDR is on, or the
 * ambient light scalar by 3 when it is off. Removal subtracts the same amount.
 */
using UnityEngine;

public class NightVisionEffect : DurationEffect {

	public float nightVisionAmount = 0.1f;
	protected override void OnApply () {
		base.OnApply();
		if (GameOptionsMaster.instance.hdr){
			EnvironmentControl.instance.nightVisionModifier += nightVisionAmount;
		}else{
			EnvironmentControl.instance.ambientLightScalar += 3;
		}
	}

	protected override void OnRemove () {
		base.OnRemove();
		if (GameOptionsMaster.instance.hdr){
			EnvironmentControl.instance.nightVisionModifier -= nightVisionAmount;
		}else{
			EnvironmentControl.instance.ambientLightScalar -= 3;
		}
	}
}
