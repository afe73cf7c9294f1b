/*
 * Runs a tree of addon components built from the scene hierarchy: in Awake each addon adds its
 * parent transform's Addon to parents and registers itself as that parent's child. Run waits until
 * it has been called once per parent, runs Modifier children, then calls OnRunAddon, or goes
 * straight to RunComplete if an IndependentCondition child fails. RunComplete runs the Default
 * children, and each child's FinalizeAddon reports back through ChildFinished until the addon
 * finalizes itself and notifies its own parents. Subclasses call RunComplete when OnRunAddon's
 * work ends; otherwise their Default children are never run.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class Addon : MonoBehaviour {
	public AddonType type;
	public List<Addon> parents = new List<Addon>();
	private List<Addon> _children = new List<Addon>();
	private bool _independentConditionsFailed = false;
	private ThresholdEvent _childrenFinishedCounter = new ThresholdEvent();
	private int _runCalls = 0;
	private int _childrenFinished = 0;
	
	/// <summary>
	/// Run action evaluation once.
	/// </summary>
	public abstract void OnRunAddon();
	
	/// <summary>
	/// Run when all action evalutions are complete.
	/// </summary>
	public virtual void OnFinalize()
	{
	}
	
	/// <summary>
	/// Called by colliders and distance checks. Only the first needs
	/// to meet the condition.
	/// </summary>
	public virtual bool OnCheckCondition()
	{
		return true;
	}

	public void Run()
	{
		// Counts calls from parents, so an addon with three parents runs only on the third call
		// and then resets; with no parents, the first call runs at once.
		_runCalls++;
		if (_runCalls < parents.Count)
			return;

		_runCalls = 0;

		// Modifier children run on every counted pass, even when the independent conditions then
		// fail.
		RunModifiers();

		if (CheckIndependentConditions())
		{
			_independentConditionsFailed = false;
			OnRunAddon();
		}
		else
		{
			// The flag keeps OnFinalize from running in FinalizeAddon this round, while
			// RunComplete still runs the Default children so they report back.
			_independentConditionsFailed = true;
			RunComplete();
		}
	}

	public bool CheckCondition()
	{ 
		RunModifiers();
		if (!CheckIndependentConditions())
			return false;

		return OnCheckCondition();
	}

	public void RunComplete()
	{
		RunRemainingChildAddons();
	}

	public void ChildFinished()
	{
		_childrenFinished++;

		// Only Default and Modifier children report in; with two Default children and one
		// Modifier, the third call finalizes, and FinalizeAddon resets the count.
		if (_childrenFinished == _children.FindAll(c => c.type == AddonType.Default || c.type == AddonType.Modifier).Count)
		{
			FinalizeAddon();
		}
	}

	public void FinalizeAddon()
	{	
		_childrenFinished = 0;

		// Dependent conditions are checked only here, after the children have finished, whereas
		// independent conditions gate OnRunAddon.
		if (!_independentConditionsFailed && CheckDependentConditions())
			OnFinalize();

		foreach (Addon parent in parents)
		{
			parent.ChildFinished();
		}
	}
	
	public void AddChild(Addon child)
	{
		_children.Add(child);
	}

	public void GetAncestorAddonsOfType<T>(List<Addon> parentList) where T : Addon
	{
		foreach (Addon a in parents)
		{
			if (a is T)
			{
				// Skips an ancestor already listed, which prevents revisiting shared ancestors.
				if (parentList.Contains(a))
					continue;
				parentList.Add(a);
			}
			// Recursion also goes through parents that are not T, so matches further up behind
			// them are still found.
			a.GetAncestorAddonsOfType<T>(parentList);
		}
	}

	/// <summary>
	/// Searches depth-first, finishing each parent's ancestry before the next parent, and returns
	/// null when nothing matches.
	/// </summary>
	public T GetAncestorAddonOfType<T>() where T : Addon
	{
		foreach (Addon parentAddon in parents)
		{
			if (parentAddon is T)
			{
				return (T) parentAddon;
			}
			T addon = parentAddon.GetAncestorAddonOfType<T>();
			if (addon)
				return addon;
		}
		return null;
	}

	private void Awake () 
	{
		if (transform.parent)
		{
			Addon addon = transform.parent.GetComponent<Addon>();
			if (addon && !parents.Contains(addon))
			{
				parents.Add(addon);
			}
		}

		_childrenFinishedCounter.callback = FinalizeAddon;
		InitializeParents();
	}
	
	private void RunModifiers()
	{
		foreach (Addon child in _children)
		{
			if (child.type == AddonType.Modifier)
			{
				child.Run();
			}
		}
	}
	
	private bool CheckIndependentConditions()
	{
		foreach (Addon child in _children)
		{
			if (child.type == AddonType.IndependentCondition)
			{
				if (!child.CheckCondition())
				{
					return false;
				}
			}
		}
		
		return true;
	}
	
	private bool CheckDependentConditions()
	{
		foreach (Addon child in _children)
		{
			if (child.type == AddonType.DependentCondition)
			{
				if (!child.CheckCondition())
				{
					return false;
				}
			}
		}
		
		return true;
	}

	private void RunRemainingChildAddons()
	{
		int runCalls = 0;
		
		foreach (Addon child in _children)
		{
			if (child.type == AddonType.Default)
			{
				child.Run();
				runCalls++;
			}
		}
		
		// With no Default children to run, the addon finalizes at once.
		if (runCalls == 0)
		{
			FinalizeAddon();
		}
	}
	
	private void InitializeParents()
	{
		foreach (Addon parent in parents)
		{
			parent.AddChild(this);
		}
	}
}
