/*
 * Activates targetGO once in Start if it is assigned and conditions pass; nothing here deactivates
 * it.
 */
using UnityEngine;

public class ConditionallyEnableGameObject : Conditional
{
	public GameObject targetGO;
	
	protected override void Start() 
	{
		base.Start ();
		
		if(this.AssertNotNull(targetGO) && CheckConditions())
			targetGO.SetActive(true);
	}
	
	private void OnDrawGizmos()
	{
		Gizmos.color = Color.cyan;
		Gizmos.DrawCube(transform.position, new Vector3(0.3f, 0.3f, 0.3f));
	}

}
