/*
 * Removes effects carrying a given tag from the immediate children of a target object. The target
 * is the player, the object passed in, or this object. count limits how many tagged effects are
 * tried, with -1 meaning all, and each one is removed with probability removeChance. The same
 * settings produce a description string for display.
 */
using UnityEngine;

public class RemoveChildEffectWithTagAction : MonoBehaviour, IAction, IDescription {
    public string tag;
    public bool removeFromPlayer;

    [Tooltip("How many effects to try removing, -1 = all")]
    public int count = -1;

    [Range(0f, 1f)]
    public float removeChance = 1f;

    public void DoAction (object o) {
        GameObject target;
        if (removeFromPlayer) {
            target = Player.instance.gameObject;
        } else {
            // If the argument gives no GameObject, this object is the target.
            target = o.GetGameObject ();
            if (target == null) {
                target = gameObject;
            }
        }

        int c = 0;
        // Only direct children are searched; effects deeper in the hierarchy are ignored.
        var effects = target.transform.GetComponentsInImmediateChildren<Effect> ();
        foreach (var effect in effects) {
            if (effect.tags.Contains(tag)) {
                // c counts tagged effects that were tried, removed or not. With count 2 and
                // removeChance 0.5, only the first two tagged effects get a 50% roll each.
                if (count >= 0 && c >= count) {
                    break;
                }

                if(Random.value <= removeChance) {
                    effect.Remove();
                }
                c++;
            }
        }
    }

    #region IDescription implementation
    public string description
    {
        get
        {
            if (count > -1)
            {
                // For example, removeChance 0.5, count 2 and tag "Poison" give a newline followed
                // by "50% chance each to remove 2 Poison effect".
                return string.Format("\n{0}% chance each to remove {1} {2} effect", removeChance * 100f, count, tag);
            }
            else
            {
                return string.Format("\n{0}% chance to remove each {2} effects", removeChance * 100f, count, tag);
            }
        }
    }
    /// <summary>
    /// Explicit interface implementation that hands back this component's transform.
    /// </summary>
    Transform IDescription.transform
    {
        get
        {
            return transform;
        }
    }
    #endregion
}
