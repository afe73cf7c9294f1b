using UnityEngine;

/// <summary>
/// Sparks when a UI element is shown or hidden, using this object's UIElement if none is set. By
/// default only showing fires it.
/// </summary>
public class SparkActionOnUIElementStateChange : ActionSparker
{
    public UIElement targetElement;

    public bool sparkOnHide;
    public bool sparkOnShow = true;

    protected override void Start()
    {
        base.Start();

        if (targetElement == null)
        {
            targetElement = GetComponent<UIElement>();
        }

        if (targetElement != null)
        {
            targetElement.stateChangedEvent += OnUIElementStateChanged;
        }
    }

    void OnUIElementStateChanged(UIElement element, bool newState)
    {
        // Both flags can be on, and then every state change sparks.
        if (newState && sparkOnShow || !newState && sparkOnHide)
        {
            SparkAction();
        }
    }
}
