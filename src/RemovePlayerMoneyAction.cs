/*
 * Takes money from the player, clamped so a positive amount never takes more than the player has.
 */
using UnityEngine;
public class RemovePlayerMoneyAction : MonoBehaviour, IAction {
	public int amount;
	public void DoAction(object o)
	{
		int amountToRemove = amount;
		int playerMoney = Inventory.instance.money;
		// For example, money 30 and amount 50 remove 30 and leave 0. A negative amount is not
		// clamped and adds money.
		if(playerMoney < amountToRemove)
		{
			amountToRemove = playerMoney;
		}
		Inventory.instance.money = Inventory.instance.money - amountToRemove;

	}
}
