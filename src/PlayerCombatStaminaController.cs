using UnityEngine;

// a combat stamina controller that uses standard stamina (instead of combat stamina)
// to 'drain' the stamina bar. If the player has no food stamina, then a penalty
// is applied to the combat stamina regen rate

public class PlayerCombatStaminaController : CombatStaminaController {

    public float normalStaminaPerCombatStamina = 0.01f;
    public float noFoodPenalty = 7;

    private float penaltyApplied;

    /// <summary>
    /// Each frame of combat regen is paid for with food stamina; failing to pay applies the penalty
    /// once.
    /// </summary>
    protected override void Update() {
        var dt = _staminaRegenSpeed * Time.deltaTime;
        if (!PlayerStamina.instance.UseStamina(normalStaminaPerCombatStamina * dt, PlayerStamina.StaminaTag.Passive)) {
            // The penalty is tracked so it is applied once and undone by exactly the amount taken.
            if (penaltyApplied == 0) {
                _unitStats.AugmentStat(UnitStat.CombatStaminaRegenRate, -noFoodPenalty);
                penaltyApplied = noFoodPenalty;
            }
        } else if (penaltyApplied > 0) {
            _unitStats.AugmentStat(UnitStat.CombatStaminaRegenRate, penaltyApplied);
            penaltyApplied = 0;
        }

        // Runs after the penalty change so this frame's regen already uses the updated rate.
        base.Update();
    }
}
