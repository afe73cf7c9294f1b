/*
 * Passes healthChange to the player unit's Health stat through AugmentStat.
 */
using UnityEngine;
public class PlayerHealthAction : MonoBehaviour, IAction {
	public float healthChange;
	public void DoAction (object o) {
		Player.gameUnit.unitStats.AugmentStat(UnitStat.Health, healthChange);
	}
}
