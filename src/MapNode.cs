using System;
using System.Collections.Generic;

/// <summary>
/// One cell the player has marked as an island on their map. A size 2 island fills a two by two
/// block: its lower left cell is the root, and the cells at +y, +x+y and +x are leaves that point
/// back to it.
/// </summary>
[Serializable]
public class MapNode
{
    public GridPosition position;
    public bool largeIslandRoot;
    public bool largeIslandLeaf;
    public GridPosition largeIslandRootPosition;

    /// <summary>
    /// The IDs (texture names) of the mark icons put on this island.
    /// </summary>
    public List<string> marks = new List<string>();
}
