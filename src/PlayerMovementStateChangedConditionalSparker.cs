/// <summary>
/// Sparks when any of the player's chosen movement states flips, filtered by whether the new state
/// is true or false. Start subscribes only to the flagged crouch, sprint or grounded events.
/// OnDestroy unsubscribes from all three, since removing a handler that was never added does
/// nothing.
/// </summary>
public class PlayerMovementStateChangedConditionalSparker : ConditionalSparker
{
	public bool crouch;

	public bool sprint;

	public bool grounded;

	public bool sparkOnTrue = true;

	public bool sparkOnFalse = true;

	protected override void Start()
	{
		base.Start();
		if (crouch)
		{
			Player.playerMovement.crouchStateChangedEvent += OnStateChange;
		}
		if (sprint)
		{
			Player.playerMovement.sprintStateChangedEvent += OnStateChange;
		}
		if (grounded)
		{
			Player.playerMovement.groundedStateChangedEvent += OnStateChange;
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		Player.playerMovement.crouchStateChangedEvent -= OnStateChange;
		Player.playerMovement.sprintStateChangedEvent -= OnStateChange;
		Player.playerMovement.groundedStateChangedEvent -= OnStateChange;
	}

	private void OnStateChange(bool newState)
	{
		if ((newState && sparkOnTrue) || (!newState && sparkOnFalse))
		{
			SparkConditional();
		}
	}
}
