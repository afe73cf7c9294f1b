/*
 * Pulses a fader whenever the player uses combat stamina, and after each stamina change sets a bar
 * to current stamina over maximum stamina.
 */
using UnityEngine;

public class CombatStaminaGUI : MonoBehaviour
{
    public GUIProgressBar bar;
    public GUIFader fader;

    void Start()
    {
        Player.combatStaminaController.staminaUsedEvent += fader.Poke;
        Player.unitStats.AddPostChangeObserver(UnitStat.CombatStamina, RefreshGUI);
    }

    void RefreshGUI(float oldVal, float currentStamina)
    {
        float maxStamina = Player.unitStats.GetStat(UnitStat.MaxCombatStamina);

        //Prevent divide by zero errors
        if (maxStamina != 0)
        {
            // For example, 30 of 120 gives 0.25; a zero maximum leaves the bar at its last value.
            float staminaPercent = currentStamina/maxStamina;

            bar.percent = staminaPercent;
        }
    }
}
