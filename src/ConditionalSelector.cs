/*
 * Checks the Conditionals on direct children in order and stops at the first that passes; as an
 * action it forwards its parameter only if forwardParameter is set.
 */
using UnityEngine;

public class ConditionalSelector : MonoBehaviour, IAction 
{
	public bool forwardParameter = false;
	
	public bool Select(object o)
	{
		Conditional[] conditionals = transform.GetComponentsInImmediateChildren<Conditional>();
		
		foreach(Conditional c in conditionals)
		{
			if(c.CheckConditions(o))
				return true;
		}
		return false;
	}
	
	public bool Select()
	{
		return Select(null);
	}
	
	public void DoAction( object o)
	{
		if(forwardParameter)
			Select(o);
		else Select();
	}
	
}
