/*
 * Adds nothing to ConditionalActions and behaves exactly like its base.
 */
using UnityEngine;

public class PeriodicConditionalActions : ConditionalActions 
{
	
}
