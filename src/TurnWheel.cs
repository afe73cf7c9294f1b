/*
 * Turns a steering wheel and its linked TurnRudder from player input while the wheel is held, and
 * lets the rudder drift back toward centre when it is released. Each frame produces a
 * turnVelocity, which is clamped, scaled by time, converted to a wheel angle and passed to the
 * rudder at a ratio. The wheel itself rotates only when the rudder accepts the step. Holding and
 * releasing come from WorldInteractable events, which also lock mouse look and push or pop this
 * object's input context.
 */
using UnityEngine;

[RequireComponent (typeof(WorldInteractable))]
public class TurnWheel : MonoBehaviour 
{
	public Rigidbody targetRigidbody;
	public float controllerSpeedMod = 2.0f;
	public float rotationSpeed;
	public float ratio = 0.1f;
	public float steerPower = 25.0f;
	public float steerWeight = 0.05f;
	public float returnSpeed = 0.01f;
	public float velocityInfluenceScalar = 0.1f;
	public float maxVelocity = 100.0f;
	public float directionMod = 1;

	public bool isActive
    {
        get
        {
            return _isActive;
        }
        set
        {
			_isActive = value;

			if(_isActive)
			{
                MouseMaster.LockMouseLook();
			}
			else
			{
                MouseMaster.UnlockMouseLook();
			}
        }
    }

	public TurnRudder rudder;

	bool _isActive;
    float _turnVelocity;

	InputContext inputContext;

    /// <summary>
    /// Values smaller than 0.1 in magnitude snap to zero, which ends residual turning.
    /// </summary>
    float turnVelocity
    {
        get
        {
            return _turnVelocity;
        }
        set
        {
            if(Mathf.Abs(value) < 0.1f)
            {
                value = 0;
            }

            _turnVelocity = value;
        }
    }

	void Awake()
	{
		// The context is added at runtime so Horizontal and Vertical can be read only while the
		// wheel is held.
		inputContext = gameObject.AddComponent<InputContext>();
		inputContext.Register(InputName.Horizontal, null);
		inputContext.Register(InputName.Vertical, null);
	}

	void Start()
	{
		WorldInteractable interactable = GetComponent<WorldInteractable>();
		interactable.interactEvent += OnInteract;
		interactable.interactUpEvent += OnInteractUp;
	}

	public void OnInteract()
	{
		isActive = true;
		inputContext.AddContext();
	}

	public void OnInteractUp()
	{
		isActive = false;
		inputContext.RemoveContext();
	}

	void Update()
	{
		if(isActive)
		{
			float mouseAxis = Input.GetAxis("Mouse X");
			float verticalAxis = inputContext.GetAxis(new InputCommand(InputName.Vertical));
			float horizontalAxis = inputContext.GetAxis(new InputCommand(InputName.Horizontal));

			float turnAxis = 0;

			// Mouse or horizontal input steers when either is larger than vertical; the larger of
			// mouse and horizontal wins, with horizontal scaled by controllerSpeedMod.
			if(Mathf.Abs(mouseAxis) > Mathf.Abs(verticalAxis) || Mathf.Abs(horizontalAxis) > Mathf.Abs(verticalAxis))
			{
				mouseAxis = Mathf.Abs(mouseAxis) > Mathf.Abs(horizontalAxis) ? mouseAxis : horizontalAxis * controllerSpeedMod;
				turnAxis = mouseAxis * rotationSpeed * directionMod;
			}
			else if(Mathf.Abs(verticalAxis) >= 0.2f)
			{
				float turnSign = rudder.currentDegrees > 0 ? -1f : 1f;
				turnAxis = Mathf.Clamp(Mathf.Pow(Mathf.Abs(rotationSpeed * controllerSpeedMod * (-rudder.currentDegrees / 100f)), 2), 1f, rotationSpeed * controllerSpeedMod);
				turnAxis *= turnSign;
			}

			// Input opposite the current velocity replaces it at once; input in the same direction
			// only ever raises its magnitude.
			if(turnAxis * turnVelocity < 0)
			{
				turnVelocity = turnAxis;
			}
			else if(Mathf.Abs(turnAxis) > Mathf.Abs(turnVelocity))
			{
				turnVelocity = turnAxis;
			}

			// Friction runs every held frame, so the wheel coasts to a stop when input falls away.
			SlowVelocity(steerPower);
		}
		else if (rudder.currentDegrees != 0)
		{
            float correctionTurnVelocity = 0;

            if(rudder.currentDegrees > 0)
			{
				correctionTurnVelocity = directionMod * returnSpeed * targetRigidbody.velocity.magnitude * velocityInfluenceScalar * Mathf.Lerp(rudder.maxDegrees, 0, 1 - rudder.currentDegrees / rudder.maxDegrees); // reverse direction of turning
			}
			else if(rudder.currentDegrees < 0)
			{
				correctionTurnVelocity = directionMod * returnSpeed * targetRigidbody.velocity.magnitude * velocityInfluenceScalar * Mathf.Lerp(-rudder.maxDegrees, 0, 1 - -rudder.currentDegrees / rudder.maxDegrees); // reverse direction of turning
			}

			// Velocity moves toward that target by 0.1 per frame rather than jumping to it.
			if(turnVelocity > correctionTurnVelocity)
			{
				turnVelocity -= 0.1f;
			}
			else if(turnVelocity < correctionTurnVelocity)
			{
				turnVelocity += 0.1f;
			}
		}

		turnVelocity = Mathf.Clamp(turnVelocity, -maxVelocity, maxVelocity);

		// The scaled value is stored back, so a time scale of 0 clears the turning velocity.
		turnVelocity *= Time.timeScale;
		float turnAngle = turnVelocity * Time.deltaTime / steerWeight;

		if(turnVelocity != 0)
		{
			// The rudder turns by a ratio of the wheel angle and in the opposite direction.
			if(rudder.Rotate(-turnAngle * ratio * directionMod))
			{
				transform.Rotate (0, 0, turnAngle);
			}
			else
			{
                // When the rudder hits its limit, the wheel bounces back at a tenth of its speed
                // in reverse.
                turnVelocity = -turnVelocity * 0.1f;
			}
		}
	}
		
	void HandleTurnInput(InputData data)
	{
	}

	/// <summary>
	/// Reduces the velocity's magnitude by falloff × deltaTime without crossing zero; steerPower 25
	/// at a 0.02 second frame removes 0.5 per frame.
	/// </summary>
	void SlowVelocity(float falloff)
	{
		float fallSign = 1;

		if(turnVelocity < 0)
		{
			fallSign = -1;
		}

		if(Mathf.Abs(falloff * Time.deltaTime) >= Mathf.Abs(turnVelocity))
		{
			turnVelocity = 0;
		}
		else
		{
			turnVelocity -= Mathf.Clamp(falloff * Time.deltaTime, 0, Mathf.Abs(turnVelocity)) * fallSign;
		}
	}
}
