/*
 * Reports each check's outcome by SendMessage to this GameObject using metMessage or notMetMessage
 * as the method name; an empty name sends nothing.
 */
using UnityEngine;

public class ConditionalMessageSender : Conditional 
{
	public string metMessage = "OnConditionsMet";
	public string notMetMessage = "OnConditionsNotMet";
	
	protected override void ConditionsMet()
	{
		base.ConditionsMet();
		if(metMessage != string.Empty)
			SendMessage(metMessage);
	}
	
	protected override void ConditionsNotMet()
	{
		base.ConditionsNotMet();
		if(notMetMessage != string.Empty)
			SendMessage(notMetMessage);
	}
}
