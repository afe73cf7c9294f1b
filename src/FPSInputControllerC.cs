using UnityEngine;

[RequireComponent (typeof(CharacterMotorC))]
[AddComponentMenu("Character/FPS Input Controller C")]
public class FPSInputControllerC : MonoBehaviour {
	
	private CharacterMotorC cmotor;
	
	// Use this for initialization
	void Awake () {
		cmotor = GetComponent<CharacterMotorC>();
	}
	
	// Update is called once per frame
	void Update () {
		// Get the input vector from kayboard or analog stick
		Vector3 directionVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		
		// Skipped for zero input, where the division below would be by zero.
		if (directionVector != Vector3.zero) {
			// Get the length of the directon vector and then normalize it
			// Dividing by the length is cheaper than normalizing when we already have the length anyway
			float directionLength = directionVector.magnitude;
			directionVector = directionVector / directionLength;
			
			// Make sure the length is no bigger than 1
			directionLength = Mathf.Min(1, directionLength);
			
			// Make the input vector more sensitive towards the extremes and less sensitive in the middle
			// This makes it easier to control slow speeds when using analog sticks
			directionLength = directionLength * directionLength;
			
			// Multiply the normalized direction vector by the modified length
			directionVector = directionVector * directionLength;
		}
		// This turns local input into world space using the character's facing. A half stick gives
		// length 0.25, and a full diagonal is capped at 1.
		cmotor.inputMoveDirection = transform.rotation * directionVector;
		cmotor.inputJump = Input.GetButton("Jump");	
	}
}
