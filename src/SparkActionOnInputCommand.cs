/*
 * Sparks when a command in an input context arrives with the chosen press type. With no context
 * set, it uses the SaltInputManager default context.
 */
using UnityEngine;

public class SparkActionOnInputCommand : ActionSparker
{
    public InputContext context;
    public InputCommand command;
	public InputPressType pressType = InputPressType.Pressed;

    protected override void Start()
    {
        base.Start();
        if (context == null)
        {
            // With no input manager, Start returns and no handler is registered.
            if (this.AssertNotNull(SaltInputManager.instance))
                context = SaltInputManager.instance.defaultContext;
            else
                return;
        }

        context.Register(command, OnCommand);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (context)
        {
            context.Unregister(command, OnCommand);
        }
    }

    void OnCommand(InputData data)
    {
		// Press types other than the chosen one are ignored, so a Pressed setting does not fire on
		// the other press types.
		if (data.pressType == pressType)
        	SparkAction();
    }
}
