/*
 * Drives the bar from the player's combat stamina over max combat stamina, updating when either
 * stat changes and once at start.
 */
using UnityEngine;
using UnityEngine.UI;
public class StaminaBarController : StatBarController
{
    public override void Start()
    {
        base.Start();
        Player.unitStats.AddPostChangeObserver(UnitStat.CombatStamina, updateStaminaBar);
        Player.unitStats.AddPostChangeObserver(UnitStat.MaxCombatStamina, OnMaxStaminaChange);
        updateStaminaBar(0, Player.unitStats.GetStat(UnitStat.CombatStamina));
    }

    void OnMaxStaminaChange(float oldVal,float newVal)
    {
        // Re-reads current stamina, since this callback carries only the new maximum.
        updateStaminaBar(0, Player.unitStats.GetStat(UnitStat.CombatStamina));
    }

    void updateStaminaBar(float oldStamina,float currentStamina)
    {
        var maxStamina = Player.unitStats.GetStat(UnitStat.MaxCombatStamina);
        // A zero maximum leaves the bar unchanged; for example, 40 of 100 gives 0.4.
        if (maxStamina != 0)
        {
            var staminaPercentage = currentStamina / maxStamina;
            SetSliderValue(staminaPercentage);
        }
    }
}
