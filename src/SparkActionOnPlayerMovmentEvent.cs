using UnityEngine;

/// <summary>
/// Sparks on the player's sprint and/or crouch state changes. Both events share one handler, and
/// the two spark flags decide which edges fire.
/// </summary>
public class SparkActionOnPlayerMovmentEvent : ActionSparker
{
    public bool onSprint;
    public bool onCrouch;
    public bool sparkOnDeactivate;
    public bool sparkOnActivate = true;


    protected override void Start()
    {
        base.Start();

        if (onSprint)
        {
            PlayerMovement.instance.sprintStateChangedEvent += OnStateChanged;
        }
        if (onCrouch)
        {
            PlayerMovement.instance.crouchStateChangedEvent += OnStateChanged;
        }
    }

    void OnStateChanged(bool newState)
    {
        // With the defaults (activate on, deactivate off), entering sprint sparks and leaving it
        // does not.
        if (newState && sparkOnActivate || !newState && sparkOnDeactivate)
        {
            SparkAction();
        }
    }
}
