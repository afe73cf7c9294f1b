/*
 * Passes each hit to transformHit subscribers and, if enabled, sends the message name up the
 * hierarchy with SendMessageUpwards.
 */
using UnityEngine;

public class HitMessageRelay : MonoBehaviour 
{
    public event System.Action<HitMessage> transformHit;

    public string message;

    public bool sendMessageUpwards = false;

    public void OnHit(HitMessage hit)
    {
        if(transformHit != null)
        {
            transformHit(hit);
        }

        if(sendMessageUpwards)
            SendMessageUpwards(message);
    }

}
