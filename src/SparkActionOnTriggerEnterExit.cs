using UnityEngine;





/// <summary>
/// Runs the enter or exit actions object when a collider enters or leaves this trigger.
/// </summary>
public class SparkActionOnTriggerEnterExit : MonoBehaviour
{
    public GameObject enterActions;
    public GameObject exitActions;

    public bool colliderParameter = true;

    void OnTriggerEnter(Collider other)
    {
        if (enterActions)
        {
            // By default the collider is passed as the action argument; with colliderParameter
            // off, the actions get null.
            object data = colliderParameter ? other : null;
            enterActions.RunActions(data);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (exitActions)
        {
            object data = colliderParameter ? other : null;
            exitActions.RunActions(data);
        }
    }
}
