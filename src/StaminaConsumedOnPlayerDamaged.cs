/*
 * While applied, listens to the player unit's raw incoming damage and drains combat stamina in
 * proportion to each hit's total power. When combat stamina reads exactly zero afterwards and
 * applyEffectsOnNoStamina is set, effects below this object are transferred to the player.
 */
using UnityEngine;

public class StaminaConsumedOnPlayerDamaged : Effect
{
    // properties

    public float staminaConsumedPerDamage = 1f;
    public bool applyEffectsOnNoStamina = true;

    // functions
    

    protected override void OnApply()
    {
        base.OnApply();
        Player.gameUnit.rawDamageIncomingEvent += OnPlayerHit;
    }

    protected override void OnRemove()
    {
        base.OnRemove();
        Player.gameUnit.rawDamageIncomingEvent -= OnPlayerHit;
    }

    private void OnPlayerHit(HitMessage hit)
    {
        float hitPower = hit.totalPower;
        // A hit of total power 20 with 1.5 stamina per damage drains 30.
        float stamUsed = hitPower * staminaConsumedPerDamage;
        Player.combatStaminaController.UsePartialStamina(stamUsed);

        if (applyEffectsOnNoStamina)
        {
            if (Player.unitStats.GetStat(UnitStat.CombatStamina) == 0f)
            {
                Effect.Transfer(transform, Player.instance.transform);
            }
        }
    }

    public override string description
    {
        get
        {
            return "\n" + staminaConsumedPerDamage + " Stamina Consumed Per Damage";
        }
    }

}
