/*
 * Adds nothing to UnitEffect; it is a separate type with the same behavior.
 */
using UnityEngine;

public class ExclusiveEffect : UnitEffect {

	
}
