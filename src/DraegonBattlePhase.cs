/*
 * Names three battle phases, Death, Darkness and Destruction, numbered 0–2 in that order.
 */
using UnityEngine;

public enum DraegonBattlePhase {
	Death,
	Darkness,
	Destruction,
}
