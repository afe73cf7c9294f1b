/*
 * Lists the three switch modes, in the order On, Off, Toggle.
 */
using UnityEngine;

public enum SwitchType
{
	On,
	Off,
	Toggle
}
