/*
 * Sets the global time scale when run, limited to 0–1 in the inspector.
 */
using UnityEngine;

public class SetTimescaleAction : MonoBehaviour, IAction
{
    [Range(0f, 1f)]
    public float timeScale;

    public void DoAction(object o)
    {
        Time.timeScale = timeScale;
    }
}
