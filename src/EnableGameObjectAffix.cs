/*
 * Shows the target while applied and hides it on removal; setting not swaps the two.
 */
using UnityEngine;

public class EnableGameObjectAffix : ItemAffix
{
    public GameObject target;
    public bool not;

    public override void ApplyEffect()
    {
        target.SetActive(!not);
    }

    public override void RemoveEffect()
    {
        target.SetActive(not);
    }
}
