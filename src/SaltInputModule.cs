using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The game's UI input module: the engine's standalone module, which also tells listeners of each
/// navigation move it sends and can send a submit to any object.
/// </summary>
public class SaltInputModule : StandaloneInputModule
{
    public static SaltInputModule instance;

    /// <summary>
    /// Raised after a move has been sent to the selected object.
    /// </summary>
    public event Action moveEvent;

    bool _moveSent;

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    public override void Process()
    {
        _moveSent = false;
        base.Process();
        if (_moveSent && moveEvent != null)
        {
            moveEvent();
        }
    }

    /// <summary>
    /// Asked for only when a move is about to go to the selected object, so a move with a
    /// direction is noted here.
    /// </summary>
    protected override AxisEventData GetAxisEventData(float x, float y, float moveDeadZone)
    {
        AxisEventData data = base.GetAxisEventData(x, y, moveDeadZone);
        _moveSent = data.moveDir != MoveDirection.None && eventSystem.currentSelectedGameObject != null;
        return data;
    }

    /// <summary>
    /// Sends the object a submit, as the submit button does to the selected object.
    /// </summary>
    public void SendSubmitToGameObject(GameObject target)
    {
        ExecuteEvents.Execute(target, GetBaseEventData(), ExecuteEvents.submitHandler);
    }
}
