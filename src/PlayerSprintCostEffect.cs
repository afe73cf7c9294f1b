/*
 * Adds sprintCostAddition to the player's sprint stamina consumption rate while applied and
 * subtracts it on removal; with the default of -5, a rate of 20 becomes 15.
 */
using UnityEngine;

public class PlayerSprintCostEffect : UnitEffect
{
    public float sprintCostAddition = -5f;

    protected override void OnApply()
    {
        PlayerMovement playerMovement = Player.instance.GetComponent<PlayerMovement>();
        if (playerMovement)
        {
            playerMovement.sprintStaminaConsumptionRate += sprintCostAddition;
        }
    }

    protected override void OnRemove()
    {
        // Removal checks that the player still exists before reading its components.
        if (Player.instance)
        {
            PlayerMovement playerMovement = Player.instance.GetComponent<PlayerMovement>();
            if (playerMovement)
            {
                playerMovement.sprintStaminaConsumptionRate -= sprintCostAddition;
            }
        }
    }

}
