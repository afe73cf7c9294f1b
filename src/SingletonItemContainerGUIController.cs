using UnityEngine;

/// <summary>
/// Base of the legacy item container windows that a subclass makes reachable through its own static
/// instance, set in OnAwake.
/// </summary>
public class SingletonItemContainerGUIController : MonoBehaviour
{
    void Awake()
    {
        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }
}
