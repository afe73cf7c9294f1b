/*
 * Stores val under key in the SaveFlags list on each call.
 */
using UnityEngine;




public class AddIntFlagAction : MonoBehaviour, IAction
{
    public string key;
    public int val;

    public void DoAction(object o)
    {
        SaveFlags.instance.SaveIntToList(key, val);
    }
}
