/*
 * While the interaction is held, adds an InputContext to SaltInputManager, and removes it on
 * release. Held horizontal input then turns the object about the up axis, scaled by rotationSpeed
 * and the axis value, in the chosen space.
 */
using UnityEngine;

public class RotateWithController : InteractionReceiver {
    InputContext _inputContext;
    InputContext inputContext {
        get {
            // Adds the component on first access, so Start, OnInteract and OnInteractUp all share
            // one context.
            if (_inputContext == null) {
                _inputContext = gameObject.AddComponent<InputContext>();
            } 

            return _inputContext;
        }
        set {
            _inputContext = value;
        }
    }
    public float rotationSpeed = 1f;
    public Space space = Space.Self;

    public override void OnInteract()
    {
        SaltInputManager.instance.AddContext(inputContext);
    }

    public override void OnInteractUp()
    {
        SaltInputManager.instance.RemoveContext(inputContext);
    }

    #region Unity Hooks
    protected override void Start () {
        base.Start();

        inputContext.Register(InputName.Horizontal, InputPressType.Held, OnHorizontalInput);
        inputContext.Register(InputName.Vertical, null);
	}
    #endregion

    #region Input
    void OnHorizontalInput(InputData data) {
        Rotate(data.axis);
    }
    #endregion
    void Rotate(float amount) { 
            // transform.Rotate takes degrees: rotationSpeed 2 and axis 0.5 turn 1 degree per
            // callback.
            transform.Rotate(Vector3.up * rotationSpeed * amount, space);
    }
}
