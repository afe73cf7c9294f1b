/*
 * Pairs a power tag with an amount; GetPower returns the first matching entry's amount, or 0 if
 * none match.
 */
using System.Collections.Generic;

[System.Serializable]
public class CraftingPower {
	public CraftingPowerTag tag;
	public int power;

	public static int GetPower (List<CraftingPower> powerList, CraftingPowerTag tag) {
		foreach (CraftingPower pow in powerList) {
			if (pow.tag == tag) {
				return pow.power;
			}
		}
		return 0;
	}
}
