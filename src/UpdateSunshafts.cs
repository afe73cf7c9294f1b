/*
 * Keeps each SunShafts effect on the main camera in step with a Sun. At start it pairs each effect
 * with the Sun reached through its sun transform's StayTowardsSun. On every update it copies that
 * sun's shaft intensity and color into the effect. The pairs are built only in reInitialize, so
 * later camera changes need another call.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class UpdateSunshafts : PeriodicUpdater {

	struct Shaft {
		public SunShafts sunShaftScript;
		public Sun sun;
	}

	Shaft[] shafts;
	public float scalar = 1;

	protected override void OnInitialize () {
		reInitialize();
	}

	protected override void OnUpdate () {
		// Shaft is a struct, so the loop variable is a copy. Its fields are component references,
		// so the writes still reach the effects.
		foreach(Shaft shaft in shafts) {
			// Effects without a matching Sun stay in the array but are skipped.
			if(shaft.sun == null) continue;
			shaft.sunShaftScript.sunShaftIntensity = shaft.sun.getSunshaftIntensity();
			shaft.sunShaftScript.sunColor = shaft.sun.shaftColor;
		}
	}

	public void reInitialize() {
		SunShafts[] newShafts = Camera.main.GetComponents<SunShafts>();
		shafts = new Shaft[newShafts.Length];

		int sunShaftIndex = 0;
		foreach(SunShafts shaft in newShafts) {
			// Written through the array index because each element is a struct.
			shafts[sunShaftIndex].sunShaftScript = shaft;
			if(shaft.sunTransform != null) {

				StayTowardsSun stayTowardsSunScript = shaft.sunTransform.GetComponent<StayTowardsSun>();
				if(stayTowardsSunScript) {
					Transform sunTransform = stayTowardsSunScript.sun;
					if(sunTransform) {
						Sun sunScript = sunTransform.gameObject.GetComponent<Sun>();
						if(sunScript) {
							shafts[sunShaftIndex].sun = sunScript;
						}
					}
				}
			}

			sunShaftIndex++;
		}
	}
}
