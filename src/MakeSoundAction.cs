/*
 * Makes a sound at this transform that AI can hear within hearDistance.
 */
using UnityEngine;

public class MakeSoundAction : MonoBehaviour, IAction
{
    public float hearDistance;

    public void DoAction(object o)
    {
        AIHearing.MakeSound(transform, hearDistance);
    }
}
