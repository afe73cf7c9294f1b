/*
 * Spends a fixed amount of player stamina, tagged as passive, on each run.
 */
using UnityEngine;

public class ConsumeFoodStaminaAction:MonoBehaviour,IAction{
    public float amount;
    public void DoAction(object o){
        PlayerStamina.instance.UseStamina (amount, PlayerStamina.StaminaTag.Passive);
    }
}
