/*
 * Shows or hides the CanvasGroup through its alpha, depending on whether the player's
 * SpecialStamina stat is exactly zero; it rechecks on every stamina change event and once in
 * Start.
 */
using UnityEngine;

public class HideIfNoSpecialStamina : MonoBehaviour {
	public CanvasGroup toHide;

	UnitStats _playerStats;

	public void OnFoodChanged () {
		float stat = _playerStats.GetStat(UnitStat.SpecialStamina);
		if (stat == 0) {
			toHide.alpha = 0;
		}
		else {
			toHide.alpha = 1;
		}
	}

	void Start () {
		_playerStats = Player.instance.transform.GetComponent<UnitStats>();
		PlayerStamina.instance.staminaChangeEvent += OnFoodChanged;
		OnFoodChanged();
	}
}
