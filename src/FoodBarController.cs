/*
 * Shows the player's food on a stat bar as a fraction of max food, optionally adding special
 * stamina. Start wires it to PlayerStamina's staminaChangeEvent and draws it once before any event
 * arrives.
 */
using UnityEngine;

public class FoodBarController : StatBarController 
{
	public bool normalStaminaOnly;

	private UnitStats _playerStats;

	public void OnFoodChanged()
	{
		float food = _playerStats.GetStat(UnitStat.Food); 
		float specialStamina = _playerStats.GetStat(UnitStat.SpecialStamina);
		float maxFood = _playerStats.GetStat(UnitStat.MaxFood);
		float result;

		if (normalStaminaOnly)
		{
			result = food / maxFood;
		}
		else
		{
			// Example: food 40, special stamina 20 and max food 100 give (40 + 20) / 100 = 0.6.
			result = (food + specialStamina) / maxFood;
		}

		SetSliderValue(result);
	}

	public override void Start()
	{
		base.Start();
		UnitStats playerStats = Player.instance.transform.GetComponent<UnitStats>();
		_playerStats = playerStats;
		PlayerStamina.instance.staminaChangeEvent += OnFoodChanged;
		OnFoodChanged();
	}
	
	void Update ()
	{

	}
}
