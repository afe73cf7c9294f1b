using UnityEngine;

/// <summary>
/// Sparks when the mouse lock state changes. The flags choose whether locking, unlocking or both
/// fire it; by default only locking does.
/// </summary>
public class SparkActionOnMouseLockStateChange : ActionSparker
{
    public bool onUnlock;
    public bool onLock = true;

    protected override void Start()
    {
        base.Start();
        // With no MouseMaster at Start, it logs an error and never subscribes.
        if (MouseMaster.instance)
        {
            MouseMaster.instance.lockEvent += OnMouseLocked;
            MouseMaster.instance.unlockEvent += OnMouseUnlocked;
        }
        else
        {
            Debug.LogError("SparkActionOnMouseLockStateChange requires mouse master", this);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Both handlers are removed only while MouseMaster still exists.
        if (MouseMaster.instance)
        {
            MouseMaster.instance.lockEvent -= OnMouseLocked;
            MouseMaster.instance.unlockEvent -= OnMouseUnlocked;
        }
    }


    void OnMouseLocked()
    {
        if (onLock) SparkAction();
    }

    void OnMouseUnlocked()
    {
        if (onUnlock) SparkAction();
    }

}
