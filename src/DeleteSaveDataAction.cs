/*
 * Deletes every key stored in PlayerPrefs, so all data saved there is lost.
 */
using UnityEngine;

public class DeleteSaveDataAction: MonoBehaviour, IAction
{
    public void DoAction(object o)
    {
        PlayerPrefs.DeleteAll();
    }
}
