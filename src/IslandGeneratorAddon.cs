/*
 * Base class for generation steps linked in a dependency graph. Each addon lists its parents and
 * registers itself as their child in Awake. An addon runs only once every parent has reported done
 * through ParentDone, and RunChildren passes the data on to the next layer. The ancestor searches
 * walk the parents lists upward. Subclasses supply RunAddon and OnIslandDespawn.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public abstract class IslandGeneratorAddon : MonoBehaviour
{
    /// <summary>
    /// Holds the inspector entries plus the transform parent, which is added in Awake.
    /// </summary>
    public List<IslandGeneratorAddon> parents = new List<IslandGeneratorAddon>();
    /// <summary>
    /// Filled in by the children's own Awake calls; AddChild ignores duplicates.
    /// </summary>
    public List<IslandGeneratorAddon> _children = new List<IslandGeneratorAddon>();
    public int _parentsRan;

    public void RunChildren(IslandGenAddonData data)
    {
        foreach (IslandGeneratorAddon addon in _children)
        {
            addon.ParentDone(data);
        }
    }

    public void AddChild(IslandGeneratorAddon child)
    {
        if (!_children.Contains(child))
        {
            _children.Add(child);
        }
    }

    public void AddParent(IslandGeneratorAddon parent)
    {
        parents.Add(parent);
    }

    /// <summary>
    /// Depth-first search that collects every matching ancestor; parents that don't match are still
    /// searched through.
    /// </summary>
    public void GetAncestorAddonsOfType<T> (List<IslandGeneratorAddon> parentList) where T : IslandGeneratorAddon
    {
        foreach ( IslandGeneratorAddon parent in parents )
        {
            if (parent is T)
            {
                if (parentList.Contains(parent))
                {
                    // Skips a known parent met again, which also prevents
                    // repeat visits in diamond-shaped graphs.
                    continue;
                }
                parentList.Add(parent);
            }
            parent.GetAncestorAddonsOfType<T>(parentList);
        }
    }

    /// <summary>
    /// Returns the first match in depth-first order, or null when no ancestor matches.
    /// </summary>
    public T GetAncestorAddonOfType<T>() where T : IslandGeneratorAddon
    {

        foreach (IslandGeneratorAddon parent in parents)
        {
            if (parent is T)
            {
                return (T)parent;
            }
            else
            {
                T returner = parent.GetAncestorAddonOfType<T>();
                if (returner)
                {
                    return returner;
                }
            }
        }
        return null;
    }

    public void ParentDone(IslandGenAddonData data)
    {
        _parentsRan++;
        // With two parents, the first call brings the count to 1 and nothing happens, and the
        // second brings it to 2 and runs the addon.
        if (_parentsRan == parents.Count)
        {
            RunAddon(data);
        }
    }

    public abstract void RunAddon(IslandGenAddonData data);

    /// <summary>
    /// Any failing constraint on this object or its children gives false; having no constraints
    /// gives true.
    /// </summary>
    public bool TestConstraints()
    {
        IslandGenAddonConstraint[] constraints = GetComponentsInChildren<IslandGenAddonConstraint>();
        foreach (IslandGenAddonConstraint c in constraints)
        {
            if (!c.MeetsConstraint())
            {
                return false;
            }
        }
        return true;
    }

    private void InitializeParents()
    {
        foreach ( IslandGeneratorAddon parent in parents )
        {
            parent.AddChild(this);
        }
    }

    public void Awake()
    {
        // The transform parent is added on top of the parents set in the inspector, unless already listed there.
        if (transform.parent)
        {
            IslandGeneratorAddon parentAddon = transform.parent.GetComponent<IslandGeneratorAddon>();
            if (parentAddon && !parents.Contains(parentAddon))
            {
                AddParent(parentAddon);
            }
        }
        InitializeParents();
    }

    public abstract void OnIslandDespawn();

}
