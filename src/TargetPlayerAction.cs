using UnityEngine;

/// <summary>
/// Makes an AITarget, this object's own if none is set, target the player's transform.
/// </summary>
public class TargetPlayerAction : MonoBehaviour, IAction {
	
	public AITarget aiTargetScript;
	
	public void DoAction (object o)
	{
		if (aiTargetScript == null)
			aiTargetScript = GetComponent<AITarget>();
		
		if (aiTargetScript)
			aiTargetScript.target = Player.instance.transform;
	}

}
