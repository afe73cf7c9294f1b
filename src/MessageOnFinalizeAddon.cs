/*
 * Completes its run step immediately, then on finalize calls the method named by message on
 * target's GameObject.
 */
using UnityEngine;

public class MessageOnFinalizeAddon : Addon
{
    public Transform target;
    public string message;

    public override void OnRunAddon()
    {
        RunComplete();
    }

    public override void OnFinalize()
    {
        target.SendMessage(message);
    }
}
