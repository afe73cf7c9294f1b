/*
 * Runs a rest that fast-forwards the game clock by a given length, ramping TimeMaster's speed
 * multiplier up and back down. At the end it restores normal speed, re-enables the player's
 * CharacterMotor and calls waitEnd.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class WaitMaster : MonoBehaviour {


	public float waitSpeed = 10f;
	private float _waitSpeed;

    [Range(0,1)]
    public float acceleration = 0.6f;
    

	public Action waitStart;
	public Action waitEnd;

	public static WaitMaster instance;
	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		_waitSpeed = waitSpeed;
	}

	public void Wait(TimeObject waitLength)
	{
		StartCoroutine("LongRest", waitLength);
	}

	public void Wait(TimeObject waitLength, float speed)
	{
		// The speed override lasts until OnRestEnd restores waitSpeed.
		_waitSpeed = speed;
		StartCoroutine("LongRest", waitLength);
	}

	void OnRestEnd(){
		CharacterMotor charMotor = Framework.playerTransform.GetComponent<CharacterMotor>();
		charMotor.enabled = true;
		_waitSpeed = waitSpeed;
		if (waitEnd != null)
			waitEnd();
	}

	IEnumerator LongRest(TimeObject length){
		if (waitStart != null)
			waitStart();

		var startTime = new TimeObject(TimeMaster.instance.time.primaryTime);
		var targetTime = new TimeObject(startTime.primaryTime + length.primaryTime);

        // we divide by realMinutesPerDay here so we can decouple
        // total resting time and time passage rate

		float targetTimeSpeedMultiplier = _waitSpeed * (float)length.primaryTime / TimeMaster.instance.realMinutesPerDay;

		float _acceleration = 0.6f * (60 / (float)length.primaryTime);

		float t;

		while (TimeMaster.instance.time.primaryTime < targetTime.primaryTime)
		{
			if (TimeMaster.instance.time.primaryTime < (startTime.primaryTime + (length.primaryTime/2)))
				t = (float)((TimeMaster.instance.time.primaryTime - startTime.primaryTime) / (length.primaryTime));
			else
				t = (float)((targetTime.primaryTime - TimeMaster.instance.time.primaryTime) / (length.primaryTime));

			// For a 3600-second rest the local value is 0.01, so t is raised to 0.99 times
			// acceleration; at 0.6, a t of 0.5 becomes about 0.66.
			t = Mathf.Pow(Mathf.Pow(t, 1-_acceleration), acceleration);


			
			TimeMaster.instance.timeSpeedMultiplier = Mathf.Lerp(1, targetTimeSpeedMultiplier, t);

			yield return null;
		}

		TimeMaster.instance.timeSpeedMultiplier = 1;

		OnRestEnd();
		Time.timeScale = 1;
	}
}
