using UnityEngine;

/// <summary>
/// causes action parker to spark
/// </summary>
public class SparkActionOnTrigger : Conditional
{

	public bool onExit;
	public bool onEnter = true;
	public bool onStay;
    /// <summary>
    /// Actions are gathered once in Start, so IActions added to actionsGO later are not picked up.
    /// </summary>
    public GameObject actionsGO; //by default will use this game object for interfaces. Placing game object on actions GO is not required

    IAction[] _actions;

	public void OnTriggerEnter(Collider other)
	{
		if (onEnter)
        {
            SparkActions(other);
		}

	}

	public void OnTriggerExit(Collider other)
	{
		if (onExit)
        {
            SparkActions(other);
		}

	}

	/// <summary>
	/// With onStay set, this sparks every physics step while the collider stays inside.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (onStay)
        {
            SparkActions(other);
		}

	}

	private void SparkActions(Collider other)
    {
        // Conditions are checked against the other collider's object, and that object is the data
        // every action receives.
        if (CheckConditions(other.gameObject))
        {
            foreach (IAction action in _actions)
            {
                action.DoAction(other.gameObject);
            }
        }
    }

    protected override void Start()
    {
        base.Start();

        if (actionsGO == null)
        {
            actionsGO = gameObject;
        }

        // Falls back to this object's IActions when actionsGO is unset.
        _actions = actionsGO.GetInterfaces<IAction>();
    }
}
