// Stand-in for the engine's standard-asset CharacterMotor (and its C# twin CharacterMotorC): walks, falls and jumps its CharacterController each fixed step.
using System;
using UnityEngine;

[Serializable]
public class CharacterMotorMovement
{
    // Top speeds for input straight ahead, sideways and backwards; in between they blend as an ellipse.
    public float maxForwardSpeed = 10f;
    public float maxSidewaysSpeed = 10f;
    public float maxBackwardsSpeed = 10f;

    // How fast the velocity turns toward the wanted one, on the ground and in the air.
    public float maxGroundAcceleration = 30f;
    public float maxAirAcceleration = 20f;

    public float gravity = 10f;
    public float maxFallSpeed = 20f;

    [NonSerialized] public Vector3 velocity;
}

[Serializable]
public class CharacterMotorJumping
{
    public bool enabled = true;

    // Height of a tapped jump; holding the button rises extraHeight more.
    public float baseHeight = 1f;
    public float extraHeight = 4f;
}

[Serializable]
public class CharacterMotorMovingPlatform
{
    public bool enabled = true;

    // The transform stood on, and where the character last was on it (world and its local point).
    [NonSerialized] public Transform activePlatform;
    [NonSerialized] public Vector3 activeGlobalPoint;
    [NonSerialized] internal Vector3 activeLocalPoint;
    [NonSerialized] internal Quaternion activeGlobalRotation = Quaternion.identity;
    [NonSerialized] internal Quaternion activeLocalRotation = Quaternion.identity;
}

// What the two motors share: the settings, the input an input script sets, and the step that moves.
[RequireComponent(typeof(CharacterController))]
public abstract class CharacterMotorBehaviour : MonoBehaviour
{
    public bool canControl = true;
    public CharacterMotorMovement movement = new CharacterMotorMovement();
    public CharacterMotorJumping jumping = new CharacterMotorJumping();
    public CharacterMotorMovingPlatform movingPlatform = new CharacterMotorMovingPlatform();

    // Set each frame by an input script: wanted direction (world, length up to 1) and the jump button.
    [NonSerialized] public Vector3 inputMoveDirection = Vector3.zero;
    [NonSerialized] public bool inputJump;
    [NonSerialized] public bool grounded;

    [NonSerialized] CharacterMotorCore core = new CharacterMotorCore();

    void Update()
    {
        core.NoteJump(inputJump);
    }

    void FixedUpdate()
    {
        core.NoteJump(inputJump);
        core.Step(this, canControl, inputMoveDirection, inputJump, ref grounded, movement, jumping, movingPlatform);
    }
}

[AddComponentMenu("Character/Character Motor")]
public class CharacterMotor : CharacterMotorBehaviour
{
}

[AddComponentMenu("Character/Character Motor C")]
public class CharacterMotorC : CharacterMotorBehaviour
{
}

internal sealed class CharacterMotorCore
{
    // A press this recent still starts a jump on landing.
    const float JumpBuffer = 0.2f;

    bool lastJumpInput;
    float jumpPressTime = float.NegativeInfinity;
    bool jumping;
    float jumpStartTime;
    float jumpSpeed;

    internal void NoteJump(bool inputJump)
    {
        if (inputJump && !lastJumpInput)
            jumpPressTime = Time.time;
        lastJumpInput = inputJump;
    }

    internal void Step(MonoBehaviour owner, bool canControl, Vector3 inputMove, bool inputJump, ref bool grounded,
        CharacterMotorMovement movement, CharacterMotorJumping jump, CharacterMotorMovingPlatform platform)
    {
        CharacterController controller = owner.GetComponent<CharacterController>();
        float dt = Time.deltaTime;
        if (controller == null || !controller.enabled || dt <= 0f)
            return;
        Transform t = owner.transform;

        // Ride along with the platform stood on since the last step.
        if (platform.enabled && platform.activePlatform != null)
        {
            Transform p = platform.activePlatform;
            Vector3 carry = p.TransformPoint(platform.activeLocalPoint) - platform.activeGlobalPoint;
            if (carry.sqrMagnitude > 0f)
                controller.Move(carry);
            Quaternion turned = p.rotation * platform.activeLocalRotation;
            float yaw = (turned * Inverse(platform.activeGlobalRotation)).eulerAngles.y;
            if (Math.Abs(yaw) > 1e-4f && Math.Abs(yaw - 360f) > 1e-4f)
                t.Rotate(0f, yaw, 0f, Space.World);
        }

        Vector3 velocity = movement.velocity;
        Vector3 wanted = canControl ? WantedVelocity(t, inputMove, movement) : Vector3.zero;
        float accel = grounded ? movement.maxGroundAcceleration : movement.maxAirAcceleration;
        Vector3 horizontal = MoveTowards(new Vector3(velocity.x, 0f, velocity.z), wanted, accel * dt);
        float vy = velocity.y;

        if (grounded && jump.enabled && canControl && Time.time - jumpPressTime <= JumpBuffer)
        {
            jumpSpeed = (float)Math.Sqrt(2f * movement.gravity * Math.Max(jump.baseHeight, 0f));
            vy = jumpSpeed;
            jumping = true;
            jumpStartTime = Time.time;
            jumpPressTime = float.NegativeInfinity;
            grounded = false;
        }
        // Holding the button keeps the take-off speed long enough to rise extraHeight more.
        bool held = jumping && inputJump && canControl && vy > 0f && jumpSpeed > 0f
            && Time.time - jumpStartTime < Math.Max(jump.extraHeight, 0f) / jumpSpeed;
        if (!held)
            vy -= movement.gravity * dt;
        vy = Math.Max(vy, -movement.maxFallSpeed);

        Vector3 offset = new Vector3(horizontal.x, vy, horizontal.z) * dt;
        float snap = 0f;
        if (grounded && !jumping)
        {
            // Pressed down onto the ground so slopes and steps down are followed.
            snap = Math.Max(controller.stepOffset, horizontal.magnitude * dt);
            offset.y -= snap;
        }
        Vector3 before = t.position;
        CollisionFlags flags = controller.Move(offset);
        bool nowGrounded = (flags & CollisionFlags.Below) != 0;
        if (!nowGrounded && snap > 0f)
            t.position = t.position + Vector3.up * snap;

        Vector3 moved = (t.position - before) / dt;
        if (nowGrounded)
        {
            vy = 0f;
            jumping = false;
        }
        else if ((flags & CollisionFlags.Above) != 0 && vy > 0f)
        {
            vy = 0f;
            jumping = false;
        }
        movement.velocity = new Vector3(moved.x, vy, moved.z);
        grounded = nowGrounded;

        platform.activePlatform = null;
        if (platform.enabled && grounded && controller.groundCollider != null)
        {
            Transform p = controller.groundCollider.transform;
            platform.activePlatform = p;
            platform.activeGlobalPoint = t.position;
            platform.activeLocalPoint = p.InverseTransformPoint(t.position);
            platform.activeGlobalRotation = t.rotation;
            platform.activeLocalRotation = Inverse(p.rotation) * t.rotation;
        }
    }

    // The input direction scaled to the top speed for its heading relative to the character's facing.
    static Vector3 WantedVelocity(Transform t, Vector3 inputMove, CharacterMotorMovement movement)
    {
        Vector3 input = new Vector3(inputMove.x, 0f, inputMove.z);
        float amount = Math.Min(input.magnitude, 1f);
        if (amount < 1e-6f)
            return Vector3.zero;
        Vector3 local = Inverse(t.rotation) * input;
        local.y = 0f;
        if (local.sqrMagnitude < 1e-12f)
            return Vector3.zero;
        local = local.normalized;
        float along = local.z >= 0f ? movement.maxForwardSpeed : movement.maxBackwardsSpeed;
        float side = movement.maxSidewaysSpeed;
        float speed;
        if (along <= 0f || side <= 0f)
            speed = Math.Abs(local.z) > 0.999f ? Math.Max(along, 0f) : 0f;
        else
            speed = 1f / (float)Math.Sqrt((local.x / side) * (local.x / side) + (local.z / along) * (local.z / along));
        return input.normalized * (speed * amount);
    }

    static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
    {
        Vector3 diff = target - current;
        float dist = diff.magnitude;
        if (dist <= maxDelta || dist < 1e-9f)
            return target;
        return current + diff / dist * maxDelta;
    }

    static Quaternion Inverse(Quaternion q)
    {
        float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
        if (n <= 0f)
            return Quaternion.identity;
        return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
    }
}
