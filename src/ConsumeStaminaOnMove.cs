/*
 * Periodically charges the player's walking stamina cost while the character motor reports
 * movement.
 */
using UnityEngine;

public class ConsumeStaminaOnMove: PeriodicUpdater
{
	public PlayerMovement playerMovement;
	public float walkingConsumption = 1F;
	public CharacterMotor charMotor;
	
	protected override void OnInitialize ()
	{
	}
	
	protected override void OnUpdate ()
	{
		// A squared speed above 0.1 means a speed over about 0.32.
		if(charMotor.movement.velocity.sqrMagnitude > 0.1f) {
			PlayerStamina.instance.UseStamina(
				walkingConsumption,
				PlayerStamina.StaminaTag.Walk
			);
		}
	}
}
