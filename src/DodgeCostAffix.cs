/*
 * Adds amount to the player's dodge stamina cost while applied and subtracts it on removal; the
 * default of -5 lowers the cost by 5.
 */
using UnityEngine;

public class DodgeCostAffix : ItemAffix
{
    public float amount = -5;

    public override void ApplyEffect()
    {
        Player.instance.GetComponent<PlayerMovement>().dodgeStaminaConsumption += amount;
    }

    public override void RemoveEffect()
    {
        Player.instance.GetComponent<PlayerMovement>().dodgeStaminaConsumption -= amount;
    }

    public override string description
    {
        get { return "\n" + amount + " cost to dodge"; }
    }
}
