using UnityEngine;

public class PassiveHealthRegen : MonoBehaviour {

    public bool isActive = true;

    // consume this much hunger stamina per game hour
    public float hungerCostPerHour = 20;
    // regen this much health when done
    public float healthRegen = 12;


    private UnitStats playerStats;
    private float amount;
    private float _playerHealthRegen;

    void Start() {
        playerStats = Player.instance.GetComponent<UnitStats>();
    }

    void Update() {
        
        if (playerStats && isActive) {
            var curHealth = playerStats.GetStat(UnitStat.Health);
            // Regen needs health below max, the player alive, and game time moving forward.
            if (curHealth < playerStats.GetStat(UnitStat.MaxHealth) && curHealth > 0 && TimeMaster.deltaTime.primaryTime > 0) {
                // figure out how much we can regen right now, given what has passed since
                // the last update...
                var hourTime = (float)TimeMaster.deltaTime.primaryTime / 4800.0f;
                amount = hungerCostPerHour * hourTime;
                // Heals only when the full cost was paid; otherwise the frame gives nothing.
                if (PlayerStamina.instance.UseStamina(amount, PlayerStamina.StaminaTag.Passive)) {
                    amount = healthRegen * hourTime;
                    playerStats.AugmentStat(UnitStat.Health, amount);
                }
            }
        }

    }

}
