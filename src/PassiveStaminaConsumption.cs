/*
 * Drains passive stamina each frame in proportion to elapsed primary time; for example, 20 per
 * hour with a primaryTime of 180 costs 1.
 */
using UnityEngine;

public class PassiveStaminaConsumption : MonoBehaviour {

    public float amountPerHour = 20;

    void Update() {
        var dt = TimeMaster.deltaTime;
        var amount = ((float)dt.primaryTime * amountPerHour) / (3600);
        PlayerStamina.instance.UseStamina(amount, PlayerStamina.StaminaTag.Passive);
    }
}
