using UnityEngine;

public class InteractionConditional : Conditional 
{
	WorldInteractable _worldInteractableScript;
	WorldInteractable worldInteractableScript
	{
		get {
			if(_worldInteractableScript == null)
			{
				_worldInteractableScript = gameObject.AddComponent<WorldInteractable>();
			}
			
			return _worldInteractableScript;
		}
		
		set {
			_worldInteractableScript = value;
		}
	}
	
	/// <summary>
	/// Subscribing here creates the WorldInteractable if none is cached. Each interaction then
	/// checks conditions with no parameter.
	/// </summary>
	protected override void Start()
	{
		worldInteractableScript.interactEvent += OnInteract;
	}
	
	public void OnInteract()
	{
		CheckConditions();
	}
}
