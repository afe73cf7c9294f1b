/*
 * While the item is active, the player motor's forward, sideways and backwards speed caps are each
 * raised by 10; activate and deactivate calls must come in pairs or the caps drift.
 */
#pragma warning disable 0649

using UnityEngine;

public class IncreaseSpeedOnActivate : MonoBehaviour {

	public IncreaseSpeedOnActivate()
	{
	}
	
    public void OnActivateItem()
    {
		CharacterMotorMovement movement = Framework.playerTransform.GetComponent<CharacterMotor>().movement;
		movement.maxForwardSpeed += 10f;
		movement.maxSidewaysSpeed += 10f;
		movement.maxBackwardsSpeed += 10f;
    }

    public void OnDeactivateItem()
    {
		CharacterMotorMovement movement = Framework.playerTransform.GetComponent<CharacterMotor>().movement;
		movement.maxForwardSpeed -= 10f;
		movement.maxSidewaysSpeed -= 10f;
		movement.maxBackwardsSpeed -= 10f;
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
