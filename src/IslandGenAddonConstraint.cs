/*
 * Base for a condition placed on a child of an IslandGeneratorAddon; Awake looks for that addon on
 * the direct parent and deactivates its own GameObject when none is found.
 */
using UnityEngine;

public abstract class IslandGenAddonConstraint : MonoBehaviour
{
    protected IslandGeneratorAddon _parentAddon;

    public abstract bool MeetsConstraint();


    public void Awake()
    {
        _parentAddon = transform.parent.GetComponent<IslandGeneratorAddon>();
        if (!_parentAddon)
        {
            gameObject.SetActive(false);
        }
    }

}
