/*
 * Triggers a check on a Conditional, which Start finds on conditionalTranform or on this
 * transform.
 */
using UnityEngine;

public class ConditionalSparker : MonoBehaviour 
{
	public Transform conditionalTranform;
	
	Conditional _conditional;
	
	public void SparkConditional()
	{
		if(enabled && _conditional)
			_conditional.CheckConditions();
	}
	
	public void SparkConditional(object o)
	{
		if(enabled && _conditional)
			_conditional.CheckConditions(o);
	}
	
	protected virtual void Start()
	{
		Transform t = conditionalTranform;
		if(t == null)
			t = transform;
		
		_conditional = t.GetComponent<Conditional>();
		
		// Without a Conditional the sparker disables itself, and both SparkConditional overloads
		// then do nothing because they test enabled.
		if( _conditional == null)
		{
			Debug.LogError(name + " conditional sparker requires a conditional reference", this);
			enabled = false;
		}
	}
	
		
	protected virtual void OnDestroy(){}
}
