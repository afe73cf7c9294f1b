/*
 * Spends a fixed passive amount of player stamina once, at start.
 */
using UnityEngine;

public class DevConsumeFood : MonoBehaviour {
	
	public float amount = 500;
	
	// Use this for initialization
	void Start () {
		PlayerStamina.instance.UseStamina(amount, PlayerStamina.StaminaTag.Passive);
	}
}
