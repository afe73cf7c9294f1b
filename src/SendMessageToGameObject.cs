using UnityEngine;
/// <summary>
/// Sends a named message to the assigned object, the passed object, or this object, in that order.
/// </summary>
public class SendMessageToGameObject : MonoBehaviour, IAction
{
    //Optionally assign directly in inspector
    public GameObject targetGameObject;

    //the name of the function to call
    public string message;

    //options for sending message (e.g., required receiver)
    public SendMessageOptions options;

    public bool sendUpwards = false;

    public void DoAction(object o)
    {
        //define target game object
        GameObject target = targetGameObject;
        //If not set, see if object passed in
        if(target == null)
        {
            target = o as GameObject;
        }
        //fallback: send message to itself
        if(target == null)
        {
            target = gameObject;
        }

        //send the message
        SendTheMessage(target);
    }


    void SendTheMessage(GameObject target)
    {
        if(sendUpwards)
        {
            // Upwards also reaches the components of every parent.
            target.SendMessageUpwards(message, options);
        }
        else
        {
            target.SendMessage(message, options);
        }
    }
}
