/*
 * Fires the ActionSparker's action when targetElement is shown, hidden or both, depending on
 * sparkOnShow and sparkOnHide. The subscription happens in Start, after the base setup.
 */
using UnityEngine;

public class UIElementStateChangeActionSparker : ActionSparker
{
    public UIElement targetElement;
    public bool sparkOnShow;
    public bool sparkOnHide;

    protected override void Start()
    {
        base.Start();

        targetElement.stateChangedEvent += OnElementStateChanged;
    }

    private void OnElementStateChanged(UIElement element, bool newState)
    {
        if (newState && sparkOnShow)
        {
            SparkAction();
        }

        if (!newState && sparkOnHide)
        {
            SparkAction();
        }
    }
}
