/// <summary>
/// How an Addon's parent uses it: Default addons run after the parent, Modifiers run before the
/// parent's conditions, IndependentConditions must pass for the parent to run, and
/// DependentConditions must pass for it to finalize.
/// </summary>
public enum AddonType
{
	Default,
	Modifier,
	IndependentCondition,
	DependentCondition
}
