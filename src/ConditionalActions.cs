/*
 * When conditions pass, runs its GameObject's actions with the parameter stored during
 * CheckInternalConditions, which is null unless sendParameterToActions is set.
 */
using UnityEngine;

public class ConditionalActions : Conditional 
{
	public bool sendParameterToActions = false;
		
	object _param;
	protected override void ConditionsMet()
	{
		gameObject.RunActions(_param);
	}
	
	protected override bool CheckInternalConditions (object o)
	{
		if( sendParameterToActions)
			_param = o;
		else _param = null;
			
		return true;
	}
}
