/*
 * Saves the game through SaveMaster.Save with no target.
 */
using UnityEngine;
public class SaveGameAction : MonoBehaviour, IAction
{
    public void DoAction(object o)
    {
		SaveMaster.Save();
    }
}
