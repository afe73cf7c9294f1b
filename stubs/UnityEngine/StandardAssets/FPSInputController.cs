// Stand-in for the engine's standard-asset FPSInputController: feeds the movement axes and the jump button to the CharacterMotor.
using UnityEngine;

[RequireComponent(typeof(CharacterMotor))]
[AddComponentMenu("Character/FPS Input Controller")]
public class FPSInputController : MonoBehaviour
{
    CharacterMotor motor;

    // Where the movement axes are read: the engine's input, unless the game routes them through its own input.
    public static System.Func<string, float> getAxis = Input.GetAxis;

    void Awake()
    {
        motor = GetComponent<CharacterMotor>();
    }

    // The axes as a local direction, its length squared (capped at 1) for finer slow control, turned by the facing.
    void Update()
    {
        Vector3 direction = new Vector3(getAxis("Horizontal"), 0f, getAxis("Vertical"));
        if (direction != Vector3.zero)
        {
            float length = direction.magnitude;
            direction = direction / length;
            length = Mathf.Min(1f, length);
            direction = direction * (length * length);
        }
        motor.inputMoveDirection = transform.rotation * direction;
        motor.inputJump = Input.GetButton("Jump");
    }
}
