/*
 * Passes a random number of hours. Integer Random.Range leaves out the maximum, so 3 and 9 give 3
 * to 8.
 */
using UnityEngine;

public class PassRandomTimeAction : PassTimeAction
{

    public int minHours = 3;
    public int maxHours = 9;

    public override void DoAction(object o)
    {
        hours = Random.Range(minHours, maxHours);
        base.DoAction(o);
    }

}
