/*
 * Runs actions when the required HandheldAction on this object starts an action. It uses the
 * actions on actionGameobject, or on this object when that is unset.
 */
using UnityEngine;

[RequireComponent(typeof(HandheldAction))]
public class SparkActionsOnHandheldAction : MonoBehaviour
{
    public GameObject actionGameobject;

    // Use this for initialization
    protected void Start()
    {
        GetComponent<HandheldAction>().actionStartedEvent += OnActionStarted;
    }

    void OnActionStarted(HandheldAction action)
    {
        if (actionGameobject)
            ActionHelper.RunActions(actionGameobject);
        else
            ActionHelper.RunActions(gameObject);
    }
}
