using UnityEngine;

/// <summary>
/// A sliding window with support for (less elaborate) open/close mouse buttons
/// </summary>
public class SaltSideWindow : GUISlidingWindow
{
    /// <summary>
    /// Open input for this window; None means it has none.
    /// </summary>
    public InputActionType openButton = InputActionType.None;

    protected override void Start()
    {
        base.Start();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
