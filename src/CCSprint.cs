using UnityEngine;

public class CCSprint : MonoBehaviour 
{
	private CharacterMotorMovement _movement;
	public float speedIncrease = 40;

	// Use this for initialization
	void Start () 
	{
		// Holds the movement settings object, so changes reach the motor directly.
		_movement = GetComponent<CharacterMotor>().movement;
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetButtonDown("Sprint"))
		{
			SetSprintState(true);
		}
		else if (Input.GetButtonUp("Sprint"))
		{
			SetSprintState(false);
		}
	}
	
	private void SetSprintState(bool state)
	{
		//difference to apply
		float difference = state ? speedIncrease : -speedIncrease;
		
		//apply
		_movement.maxForwardSpeed += difference;
		_movement.maxSidewaysSpeed += difference;
		_movement.maxBackwardsSpeed += difference;
	}
}
