using UnityEngine;


//Compensates for movement or lack thereof of the virtual reality frame of reference.
[RequireComponent(typeof(CharacterMotor))]
public class VirtualPositionCharacter : VirtualPositionGameObject{
	CharacterMotor motor;
	Vector3 activeGlobalPos;
	
	protected override void Awake(){
		base.Awake();
		motor = GetComponent<CharacterMotor>();
	}

	protected override void BeforeReposition () {
		base.BeforeReposition();
		
		// The motor's stored platform contact point is a world point, so it is carried through the
		// shift like the position. Otherwise the motor would see a sudden platform jump.
		activeGlobalPos = VirtualPosition.WorldToVirtual(motor.movingPlatform.activeGlobalPoint);
	}

	protected override void AfterReposition () {
		base.AfterReposition();
		
		motor.movingPlatform.activeGlobalPoint = VirtualPosition.VirtualToWorld(activeGlobalPos);
	}
}
