using UnityEngine;

/// <summary>
/// Reversible actions are still IActions, so code holding an IAction can run them.
/// </summary>
public interface IReversibleAction : IAction {

	// Interface for actions that can be undone
	// as well as done
	void UndoAction(object o);

}
