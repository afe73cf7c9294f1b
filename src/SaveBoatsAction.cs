/*
 * Saves BoatMaster's state through SaveMaster.
 */
using UnityEngine;
public class SaveBoatsAction : MonoBehaviour, IAction {
    public void DoAction(object o) {
        SaveMaster.Save(BoatMaster.instance);
    }
}
