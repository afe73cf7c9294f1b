/*
 * Base node for island generation steps; it looks up the owning IslandGenerator on first use and
 * caches it.
 */
using UnityEngine;

public class IslandGenTreeNode : AsyncTreeNode
{
    private IslandGenerator _islandGenScript;

    protected IslandGenerator islandGenScript
    {
        get
        {
            if (!_islandGenScript)
                _islandGenScript = IslandGenerator.Get(this);
            return _islandGenScript;
        }
    }
}
