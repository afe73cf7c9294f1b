/*
 * Serves as a rest point that, once interacted with, starts a WorldTimer lasting hoursDuration
 * hours and destroys its GameObject when that timer ends. UpdateVisuals shrinks the light range
 * and particle energy and emission as the timer runs.
 */
using UnityEngine;

public class Campfire : SaveAndRest {

	public bool isTimeLimited;
	public int hoursDuration = 5;
	public Light fireLight;
	public ParticleEmitter fire;
	public float emissionMax = 200f;
	public float energyMax = 1.5f;
	[System.NonSerialized]
	public TimeObject startTime;
	public WorldTimer campfireTimer;
	private float _lightStrength;

	public void makeTimeLimited (bool limited) {
		if (limited) {
			if (campfireTimer == null) {
				campfireTimer = gameObject.AddComponent<WorldTimer>();
				campfireTimer.onTimerEnd += onCampfireTimerEnd;
				// Converts hours to seconds, so the default 5 hours gives 18000.
				campfireTimer.InitTimer(hoursDuration * 60 * 60);
			}
			campfireTimer.paused = false;
		}
		else {
			campfireTimer.paused = true;
		}
		isTimeLimited = limited;
	}

	public void UpdateVisuals () {
		if (isTimeLimited) {
			// Remaining fraction: at percentComplete 0.25, ratio is 0.75, so emission becomes
			// (int)(0.75 * 200) = 150.
			float ratio = 1 - campfireTimer.percentComplete;
			fireLight.range = ratio * _lightStrength;
			fire.maxEnergy = ratio * energyMax;
			fire.maxEmission = (int) (ratio * emissionMax);
		}
		else {
			fireLight.range = _lightStrength;
			fire.maxEnergy = energyMax;
			fire.maxEmission = (int) emissionMax;
		}
	}

	protected override void Start () {
		base.Start();
		if (isTimeLimited) {
			makeTimeLimited(true);
		}
		// UpdateVisuals scales from this captured range.
		_lightStrength = fireLight.range;
	}

	public override void OnInteractHelper () {
		base.OnInteractHelper();
		//if campfire is not already started...
		if (!isTimeLimited) {
			startTime = TimeMaster.GetTime();
			makeTimeLimited(true);
		}
	}

	private void onCampfireTimerEnd () {
		Destroy(gameObject);
	}
}
