/*
 * Drives the player's swimming. Each FixedUpdate compares the player's height with OceanMaster's
 * wave height, sets inWater, and while the player is submerged adds buoyancy and drag to the
 * CharacterMotor velocity. NoWaterZone volumes register through EnterNoWaterZone and
 * LeaveNoWaterZone; while any zone is active, the ocean renderer is hidden and FixedUpdate skips
 * all water logic. The SwimTick coroutine, started in Start, plays a water sound and spends
 * stamina every swimTickDuration seconds while inWater. Each assignment to inWater raises
 * swimStateChangedEvent, even when the value is unchanged.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PlayerSwim : MonoBehaviour
{
	public float floatPower = 1f;
	public float dragCoefficient = 1f;

	public float floatPointOffset = 1f;
	public float isSwimmingOffset = 1f;
	public float movingStaminaConsumption = 6;

	public int maxBreath = 5;
	public float drownDamage = 2f;

	public float swimTickDuration = 2f;

	public SurfaceHitSound surfaceHitSound;

	FPSInputController _fpsInput;

	CharacterMotor _motor;

	public bool inWater
	{
		get
		{
			return _inWater;
		}
		set
		{
			_inWater = value;

			if (_inWater)
			{
				// timeSinceInWater counts from this time; because _lastInWater starts at
				// float.MinValue, the result is huge before the first swim.
				_lastInWater = Time.time;
			}

			if (swimStateChangedEvent != null)
			{
				swimStateChangedEvent(_inWater);
			}
		}
	}

	float _lastInWater = float.MinValue;

	public float timeSinceInWater
	{
		get
		{
			return inWater ? 0f : Time.time - _lastInWater;
		}
	}

	bool _inWater;

	int _waterZoneCount;

	HashSet<object> _activeWaterZones = new HashSet<object>();
	public void EnterNoWaterZone(object waterZone)
	{
		_activeWaterZones.Add(waterZone);

		waterInteractionMuted = true;
	}

	public void LeaveNoWaterZone(object waterZone)
	{
		_activeWaterZones.Remove(waterZone);

		// Muting lifts only once the last zone leaves; removing a zone that isn't in the set just
		// checks the count again.
		if (_activeWaterZones.Count == 0)
		{
			waterInteractionMuted = false;
		}
	}

	bool waterInteractionMuted
	{
		get
		{
			return _waterInteractionMuted;
		}
		set
		{
			_waterInteractionMuted = value;

			// just shuts off the ocean itself - stops water collision if not in the ocean

			Renderer renderer = OceanMaster.instance.GetComponent<Renderer>();

			if (renderer)
			{
				renderer.enabled = !_waterInteractionMuted;
			}

			// FixedUpdate returns early while muted, so inWater is cleared here to update the swim
			// state and event straight away.
			if (_waterInteractionMuted && inWater)
			{
				inWater = false;
			}
		}
	}

	bool _waterInteractionMuted;

	public int currentBreath
	{
		get
		{
			return _currentBreath;
		}
		set
		{
			// Clamped to 0..maxBreath: with maxBreath 5, setting 7 stores 5 and setting -1 stores
			// 0.
			_currentBreath = Mathf.Clamp(value, 0, maxBreath);
		}
	}
	int _currentBreath;

	public static PlayerSwim instance;

	public event Action<bool> swimStateChangedEvent;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		_fpsInput = GetComponent<FPSInputController>();

		_motor = GetComponent<CharacterMotor>();

		StartCoroutine(SwimTick());
	}

	void FixedUpdate()
	{
		if (waterInteractionMuted)
		{
			return;
		}

		float oceanHeight = OceanMaster.HeightAtGlobalLoc(transform.position);

		float diff = oceanHeight - transform.position.y; // amt from ocean surface.

		// More than isSwimmingOffset below the surface, the motor is marked not grounded on every
		// step.
		if (diff > isSwimmingOffset) // can never be 0 or higher ex. 0.01f
		{
			_motor.grounded = false;
		}

		if (diff > floatPointOffset)
		{
			if (!inWater)
			{
				inWater = true;

				// Entering the water detaches the player from any moving platform.
				_motor.movingPlatform.activePlatform = null;
			}

			FloatAndMove(oceanHeight);
		}
		else if (inWater)
		{
			inWater = false;
		}
	}

	IEnumerator SwimTick()
	{
		while (true)
		{
			if (inWater)
			{
				if (surfaceHitSound)
				{
					surfaceHitSound.Play(SurfaceType.Water);
				}

				Player.combatStaminaController.UsePartialStamina(movingStaminaConsumption);
			}

			yield return new WaitForSeconds(swimTickDuration);
		}
	}

	void DisableMovementScripts()
	{
		_fpsInput.enabled = false;

		_motor.enabled = false;
	}

	void EnableMovementScripts()
	{
		_motor.enabled = true;

		_fpsInput.enabled = true;
	}

	void FloatAndMove(float oceanHeight)
	{
		// Depth of a point floatPointOffset above the transform: with oceanHeight 10, y 8 and
		// offset 1, this is 1.
		float amtPointUnderOcean = oceanHeight - (transform.position.y + floatPointOffset); // positive value down fromocean, in amt of meters of ocean - thus "upward" force.
		// Lerp clamps its factor to 0..1, so the up force runs from 0 to floatPower and is at full
		// strength once that point is a metre or more under.
		float calcUpForce = Mathf.Lerp(0f, floatPower, amtPointUnderOcean);

		Vector3 currentVelocity = _motor.movement.velocity;

		// Drag grows with the square of speed and acts against the velocity direction: at speed 2
		// with coefficient 1, it takes 4 off the velocity on each FixedUpdate.
		float calcDrag = currentVelocity.sqrMagnitude * dragCoefficient;

		_motor.movement.velocity += Vector3.up * calcUpForce - (currentVelocity.normalized * calcDrag);
	}
}
