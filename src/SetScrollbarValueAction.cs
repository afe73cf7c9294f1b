/*
 * Sets a scrollbar to a fixed value between 0 and 1 when run.
 */
using UnityEngine;
using UnityEngine.UI;
public class SetScrollbarValueAction : MonoBehaviour, IAction
{
    public Scrollbar scrollbar;
    [Range(0f, 1f)]
    public float newValue;

    public void DoAction(object o)
    {
        if (scrollbar)
        {
            scrollbar.value = newValue;
        }
    }

    void Start()
    {
        // Start fills in a Scrollbar from this object if none is assigned; if none exists,
        // DoAction does nothing.
        if (scrollbar == null)
        {
            scrollbar = GetComponent<Scrollbar>();
        }
    }
}
