/*
 * A food effect that adds each listed stat value to the player's UnitStats when initialized and
 * subtracts the same values on termination.
 */
using UnityEngine;

// a stamina effect that simply adjusts player stats

public class StatIncreaseFood : StaminaEffect {
    public UnitStatValue[] stats;

    protected override void OnInitialize() {
        var playerStats = Framework.playerGameObject.GetComponent<UnitStats>();
        // If the player has no UnitStats, nothing is applied here or removed in OnTerminate.
        if (playerStats) {
            foreach (var stat in stats) {
                playerStats.AugmentStat(stat.stat, stat.value);
            }
        }
    }

    protected override void OnTerminate() {
        var playerStats = Framework.playerGameObject.GetComponent<UnitStats>();
        if (playerStats) {
            foreach (var stat in stats) {
                playerStats.AugmentStat(stat.stat, -stat.value);
            }
        }
    }

    override protected StaminaEffect AddCopyToGO(GameObject go) {
        var effect = go.AddComponent<StatIncreaseFood>();
        // The copy shares the template's stats array.
        effect.stats = stats;
        return effect;
    }

    public override string description {
        get {
            var str = string.Empty;
            // Only the per-stat lines are joined; the base special-food text is not included.
            foreach (var stat in stats) {
                str += stat.description;
            }
            return str;
        }
    }
}
