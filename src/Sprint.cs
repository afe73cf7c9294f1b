/*
 * Adds speedIncrease to the motor's forward, sideways and backward speed caps when Sprint is
 * pressed and subtracts it on release, logging both. The caps return to their start only if
 * speedIncrease is unchanged in between.
 */
using UnityEngine;

public class Sprint : MonoBehaviour 
{
	private CharacterMotorMovement _movement;
	public float speedIncrease = 40;

	// Use this for initialization
	void Start () 
	{
		_movement = GetComponent<CharacterMotor>().movement;
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetButtonDown("Sprint"))
		{
			print ("sprint button pressed");
			SetSprintState(true);
		}
		else if (Input.GetButtonUp("Sprint"))
		{
			print ("sprint button released");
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
