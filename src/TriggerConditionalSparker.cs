/*
 * Listens on a named trigger of the shared TriggerMaster and sparks each time that trigger fires,
 * optionally passing on the trigger's parameter.
 */
using UnityEngine;

public class TriggerConditionalSparker : ConditionalSparker
{
	[Tooltip("Overrides standard trigger selection if text is here")]
	public string triggerName;

	public StandardTrigger standardTrigger;

	[Tooltip("Use the parameter sent from the trigger as the parameter of the actions.")]
	public bool forwardParameter;

	protected override void Start()
	{
		base.Start();
		// A non-empty custom name wins, otherwise the enum member's name is the key, and OnDestroy
		// must rebuild the same key to unregister.
		string triggerName = ((!string.IsNullOrEmpty(this.triggerName)) ? this.triggerName : standardTrigger.ToString());
		TriggerMaster.instance.Register(triggerName, OnTriggerActivated);
	}

	public void OnTriggerActivated(object param)
	{
		if (forwardParameter)
		{
			SparkConditional(param);
		}
		else
		{
			SparkConditional();
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (TriggerMaster.instance != null)
		{
			string triggerName = ((!string.IsNullOrEmpty(this.triggerName)) ? this.triggerName : standardTrigger.ToString());
			TriggerMaster.instance.UnRegister(triggerName, OnTriggerActivated);
		}
	}
}
