/*
 * Base for components that gate behaviour on conditions. CheckConditions asks the
 * CheckInternalConditions hook first, then each Condition component on conditionsTransform, or
 * this transform, stopping at the first failure. On failure it raises conditionsNotMetEvent, runs
 * actions on conditionsNotMetActions and calls ConditionsNotMet; on success ConditionsMet runs
 * before conditionsMetEvent is raised.
 */
using UnityEngine;

public abstract class Conditional : MonoBehaviour
{
	public Transform conditionsTransform;
	
	public event System.Action conditionsMetEvent;
	public event System.Action conditionsNotMetEvent;
	
	public GameObject conditionsNotMetActions;
	
	Condition[] _conditions;
	/// <summary>
	/// Read once and cached; a null conditionsTransform is replaced by this transform, and
	/// Condition components added later are not seen.
	/// </summary>
	Condition[] conditions
	{
		get {
			if(_conditions == null)
			{
				if(conditionsTransform == null)
					conditionsTransform = transform;
				
				_conditions = conditionsTransform.GetComponents<Condition>();
			}
			return _conditions;
		}
		set {
			_conditions = value;
		}
	}
	
	public bool CheckConditions(object o)
	{
		if(!CheckInternalConditions(o))
		{
			if(conditionsNotMetEvent != null)
				conditionsNotMetEvent();
			if(conditionsNotMetActions)
				conditionsNotMetActions.RunActions(o);
			ConditionsNotMet();
			return false;
		}
		
		if(conditions != null)
		{
			for(int i = 0; i < conditions.Length; i++)
			{
				if(!conditions[i].CheckCondition(o))
				{
					if(conditionsNotMetEvent != null)
						conditionsNotMetEvent();
					if(conditionsNotMetActions)
						conditionsNotMetActions.RunActions(o);
					ConditionsNotMet();
					return false;
				}
			}
		}
		
		ConditionsMet();
		if(conditionsMetEvent != null)
			conditionsMetEvent();
		return true;
	}
	
	public bool CheckConditions()
	{
		return CheckConditions(null);
	}
	
	/// <summary>
	/// Swaps in another transform and clears the cache so its Conditions are read, then restores
	/// both the field and the earlier cache.
	/// </summary>
	public bool CheckConditions(object o, Transform conditionsTransform)
	{
		Transform trans = this.conditionsTransform;
		Condition[] cachedConditions = _conditions;
		this.conditionsTransform = conditionsTransform;
		_conditions = null;
		bool ret = CheckConditions(o);
		this.conditionsTransform = trans;
		_conditions = cachedConditions;
		return ret;
	}
	
	/// <summary>
	/// Checks only go's Condition components, with no hooks, events or actions; a GameObject
	/// without any Condition passes.
	/// </summary>
	public static bool CheckConditionsOnGameObject(GameObject go, object param)
	{
		if(go)
		{
			Condition[] conditions = go.GetComponents<Condition>();
			for(int i = 0; i < conditions.Length; i++)
			{
				if(!conditions[i].CheckCondition(param))
				{
					return false;
				}
			}
			return true;
		}
		
		Debug.LogError("Static Conditional.CheckCondions() recieved a null game object");
		return false;
	}
	
	public static bool CheckConditionsOnGameObject(GameObject go)
	{
		return CheckConditionsOnGameObject(go, null);
	}
	
	protected virtual void Awake() {}
	
	protected virtual void Start() {}
	
	protected virtual void OnDestroy() {}
	
	protected virtual bool CheckInternalConditions(object o)
	{
		return true;
	}
	
	protected virtual void ConditionsMet(){}
	
	protected virtual void ConditionsNotMet(){}
}
