using UnityEngine;

/// <summary>
/// Base for the designer conditions. A Conditional tests every Condition on its conditions
/// transform; each subclass gives its own test in OnCheckCondition. A disabled Condition is
/// skipped and counts as passing.
/// </summary>
public abstract class Condition : MonoBehaviour
{
	/// <summary>
	/// o is whatever the caller hands along (a HitMessage, an Item, a GameObject...) and may be null.
	/// </summary>
	public bool CheckCondition(object o)
	{
		if(!enabled)
			return true;

		return OnCheckCondition(o);
	}

	public bool CheckCondition()
	{
		return CheckCondition(null);
	}

	public abstract bool OnCheckCondition(object o);

	/// <summary>
	/// Gives the component its enabled box in the inspector; subclasses call base.Start().
	/// </summary>
	protected virtual void Start() {}
}
