/*
 * Records the game time of the latest run. Before any run, markedTime is negative infinity.
 */
using UnityEngine;

public class MarkTimeAction: MonoBehaviour, IAction
{
    float _markedTime = float.NegativeInfinity;
    public float markedTime{
        get{
            return _markedTime;
        }
    }
    public void DoAction(object o)
    {
        _markedTime = Time.time;
    }
}
