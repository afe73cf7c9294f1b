/*
 * Changes the player's sneak stamina consumption rate while applied, either by a fixed addition or
 * to a target value. Removal subtracts the same stored delta, and it skips when the player or its
 * PlayerMovement is gone.
 */
using UnityEngine;

public class PlayerSneakCostEffect : UnitEffect
{
    public float sneakCostAddition = 0f;
    public bool setToValue = false;
    public float sneakCostValue = 0;

    float _lastAmount = 0f;

    protected override void OnApply()
    {
        PlayerMovement playerMovement = Player.instance.GetComponent<PlayerMovement>();
        if (playerMovement)
        {
            if (setToValue)
            {
                // The delta from the current rate is stored: rate 4 with target 1 stores -3, so
                // removal adds 3 back.
                _lastAmount = sneakCostValue - playerMovement.sneakStaminaConsumptionRate;
            }
            else
            {
                _lastAmount = sneakCostAddition;
            }
            playerMovement.sneakStaminaConsumptionRate += _lastAmount;
        }
    }

    protected override void OnRemove()
    {
        if (Player.instance)
        {
            PlayerMovement playerMovement = Player.instance.GetComponent<PlayerMovement>();
            if (playerMovement)
            {
                playerMovement.sneakStaminaConsumptionRate -= _lastAmount;
            }
        }
    }

}
