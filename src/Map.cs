using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's own map: the cells they have marked as islands, one MapNode per cell, and the
/// icons they can mark an island with. Saved with the game.
/// </summary>
public class Map : MonoBehaviour, ISavable
{
    public static Map instance;

    [Tooltip("The icons an island can be marked with; each is known by its texture name.")]
    public Texture2D[] markIcons = new Texture2D[0];
    public string saveKey = "Map";

    public Dictionary<GridPosition, MapNode> nodes = new Dictionary<GridPosition, MapNode>();

    /// <summary>
    /// The mark icons by texture name.
    /// </summary>
    public Dictionary<string, Texture2D> markTextures = new Dictionary<string, Texture2D>();

    void Awake()
    {
        instance = this;
        foreach (Texture2D icon in markIcons)
        {
            markTextures[icon.name] = icon;
        }
        SaveMaster.RegisterSavable(this);
    }

    public void Clear()
    {
        nodes.Clear();
    }

    /// <summary>
    /// Puts the node at the position, replacing any node already there.
    /// </summary>
    public void AddNode(MapNode node, GridPosition position)
    {
        node.position = position;
        nodes[position] = node;
    }

    public void RemoveNode(GridPosition position)
    {
        nodes.Remove(position);
    }

    /// <summary>
    /// The node at the position, or null when that cell is not marked.
    /// </summary>
    public MapNode GetNode(GridPosition position)
    {
        MapNode node;
        nodes.TryGetValue(position, out node);
        return node;
    }

    public void OnSave(string prefix)
    {
        SaveSerializer.Save(new List<MapNode>(nodes.Values), prefix + saveKey);
    }

    /// <summary>
    /// A slot with no saved map loads as an empty map.
    /// </summary>
    public void OnLoad(string prefix)
    {
        nodes.Clear();
        List<MapNode> savedNodes = SaveSerializer.Load<List<MapNode>>(prefix + saveKey);
        if (savedNodes != null)
        {
            foreach (MapNode node in savedNodes)
            {
                nodes[node.position] = node;
            }
        }
    }

    public void OnDeleteSave(string prefix)
    {
        SaveSerializer.Delete(prefix + saveKey);
    }
}
