using UnityEngine;

public class InteractionConditional : Conditional 
{
	WorldInteractable _worldInteractableScript;
	WorldInteractable worldInteractableScript
	{
		get {
			if(_worldInteractableScript == null)
			{
				_worldInteractableScript = GetComponent<WorldInteractable>();
				if(_worldInteractableScript == null)
				{
					_worldInteractableScript = gameObject.AddComponent<WorldInteractable>();
				}
			}
			
			return _worldInteractableScript;
		}
		
		set {
			_worldInteractableScript = value;
		}
	}
	
	/// <summary>
	/// Subscribing here uses the GameObject's WorldInteractable, creating one if none exists. Each interaction then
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
