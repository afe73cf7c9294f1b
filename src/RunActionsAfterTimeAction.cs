/*
 * Runs the actions on a GameObject after a random delay, optionally forwarding the argument that
 * DoAction received.
 */
using System.Collections;
using UnityEngine;

public class RunActionsAfterTimeAction : MonoBehaviour, IAction
{
    [Tooltip("If not set, runs actions on this game object")]
    public GameObject actionGO;
    public float variance;
    public float time = 1;

    public bool forwardParam = true;

    public void DoAction(object o)
    {
        // Float Random.Range includes both ends. time 1 and variance 0.25 give a delay from 0.75
        // to 1.25 seconds.
        float offsetTime = Random.Range(time - variance, time + variance);
        // Each call starts its own coroutine, so repeated calls schedule separate runs.
        // Deactivating or destroying this object during the wait stops the coroutine.
        StartCoroutine(WaitCoroutine(offsetTime, o));
    }

    IEnumerator WaitCoroutine(float waitTime, object param)
    {
        yield return new WaitForSeconds(waitTime);

        // The target is read after the wait, so a change to actionGO during the delay takes
        // effect.
        GameObject targetGO = actionGO ? actionGO : gameObject;

        if(forwardParam)
        {
            targetGO.RunActions(param);
        }
        else
        {
            targetGO.RunActions();
        }

    }
}
