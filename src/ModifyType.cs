using UnityEngine;

/// <summary>
/// Three value modification kinds, Set, Add and Multiply, with Set as the default zero.
/// </summary>
public enum ModifyType {
	Set,
	Add,
	Multiply,
}
