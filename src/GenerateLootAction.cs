/*
 * Tells a lootable, assigned or found on this object and then kept, to generate its loot.
 */
using UnityEngine;

public class GenerateLootAction : MonoBehaviour, IAction
{
    public Lootable lootable;

    #region IAction implementation

    public void DoAction(object o)
    {
        if (lootable == null)
        {
            lootable = GetComponent<Lootable>();
        }
        // Without a lootable, nothing happens.
        if (lootable != null)
        {
            lootable.GenerateLoot();
        }
    }

    #endregion
}
