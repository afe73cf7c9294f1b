// The map scripts outside the UI namespace use the grid by its plain name.
global using GridController = UI.GridController;

using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// The world map's grid: a view of sizeX by sizeY cells centred on the global offset, with one
    /// GridNode for each cell of the map in view. The cells share the grid's rect, so resizing the
    /// rect zooms them; shifting the offset scrolls the map a cell at a time.
    /// </summary>
    public class GridController : MonoBehaviour
    {
        public Map map;
        public MapScrollRectController mapScrollRectController;
        public GameObject gridNodePrefab;

        [Tooltip("Cells across the view. Kept odd, so one cell sits at the centre.")]
        public int sizeX = 11;
        [Tooltip("Cells down the view. Kept odd, so one cell sits at the centre.")]
        public int sizeY = 11;

        [Tooltip("The map cell at the centre of the view.")]
        public int globalOffsetX;
        public int globalOffsetY;

        /// <summary>
        /// The grid nodes in view, by map cell.
        /// </summary>
        public Dictionary<GridPosition, GridNode> nodes = new Dictionary<GridPosition, GridNode>();

        /// <summary>
        /// Raised after the nodes in view or the offset changed.
        /// </summary>
        public event Action gridUpdated;
        /// <summary>
        /// Raised after only the node size changed, such as mid-zoom.
        /// </summary>
        public event Action gridUpdatedLite;
        public event Action<GridNode> gridNodeSelected;

        RectTransform _rectTransform;
        GridNode _selectedGridNode;

        public RectTransform rectTransform
        {
            get
            {
                if (_rectTransform == null)
                {
                    _rectTransform = GetComponent<RectTransform>();
                }
                return _rectTransform;
            }
        }

        Vector2 rectCenter
        {
            get
            {
                Rect rect = rectTransform.rect;
                return new Vector2(rect.x + rect.width / 2f, rect.y + rect.height / 2f);
            }
        }

        public float nodeWidth
        {
            get { return rectTransform.rect.width / sizeX; }
        }

        public float nodeHeight
        {
            get { return rectTransform.rect.height / sizeY; }
        }

        /// <summary>
        /// Setting a node raises gridNodeSelected; setting null does not.
        /// </summary>
        public GridNode selectedGridNode
        {
            get { return _selectedGridNode; }
            set
            {
                _selectedGridNode = value;
                if (value != null && gridNodeSelected != null)
                {
                    gridNodeSelected(value);
                }
            }
        }

        /// <summary>
        /// Makes all the nodes in view anew from the map.
        /// </summary>
        public void InitGrid()
        {
            foreach (GridNode node in nodes.Values)
            {
                Destroy(node.gameObject);
            }
            nodes.Clear();
            RefreshGrid(true);
        }

        /// <summary>
        /// Places and sizes the nodes. With updateNodes, first drops the nodes that left the view or
        /// the map and makes those that came in, and raises gridUpdated; otherwise raises
        /// gridUpdatedLite.
        /// </summary>
        public void RefreshGrid(bool updateNodes)
        {
            if (updateNodes)
            {
                UpdateNodesInView();
            }

            foreach (GridNode node in nodes.Values)
            {
                node.rectTransform.sizeDelta = new Vector2(nodeWidth, nodeHeight);
                node.rectTransform.localPosition = GridPositionToLocalCoordinates(new Vector2(node.globalCoordinateX, node.globalCoordinateY));
            }

            if (updateNodes)
            {
                if (gridUpdated != null)
                {
                    gridUpdated();
                }
            }
            else if (gridUpdatedLite != null)
            {
                gridUpdatedLite();
            }
        }

        void UpdateNodesInView()
        {
            foreach (KeyValuePair<GridPosition, GridNode> pair in new List<KeyValuePair<GridPosition, GridNode>>(nodes))
            {
                if (!IsInView(pair.Key) || map.GetNode(pair.Key) != pair.Value.mapNode)
                {
                    Destroy(pair.Value.gameObject);
                    nodes.Remove(pair.Key);
                }
            }

            int minX = globalOffsetX - sizeX / 2;
            int minY = globalOffsetY - sizeY / 2;
            for (int x = minX; x < minX + sizeX; x++)
            {
                for (int y = minY; y < minY + sizeY; y++)
                {
                    GridPosition position = new GridPosition(x, y);
                    MapNode mapNode = map.GetNode(position);
                    if (mapNode != null && !nodes.ContainsKey(position))
                    {
                        GameObject nodeObject = Instantiate(gridNodePrefab) as GameObject;
                        nodeObject.transform.SetParent(transform, false);
                        GridNode node = nodeObject.GetComponent<GridNode>();
                        node.Init(this, mapNode);
                        nodes.Add(position, node);
                    }
                }
            }
        }

        /// <summary>
        /// The view runs from offset - size / 2 for size cells on each axis, as the coordinate
        /// labels do.
        /// </summary>
        bool IsInView(GridPosition position)
        {
            int minX = globalOffsetX - sizeX / 2;
            int minY = globalOffsetY - sizeY / 2;
            return position.x >= minX && position.x < minX + sizeX && position.y >= minY && position.y < minY + sizeY;
        }

        public void SetGridSize(int newSizeX, int newSizeY)
        {
            sizeX = newSizeX;
            sizeY = newSizeY;
            RefreshGrid(true);
        }

        /// <summary>
        /// Moves the view west by amount cells.
        /// </summary>
        public void ShiftGridLeft(int amount)
        {
            globalOffsetX -= amount;
            RefreshGrid(true);
        }

        /// <summary>
        /// Moves the view east by amount cells.
        /// </summary>
        public void ShiftGridRight(int amount)
        {
            globalOffsetX += amount;
            RefreshGrid(true);
        }

        /// <summary>
        /// Moves the view north by amount cells.
        /// </summary>
        public void ShiftGridUp(int amount)
        {
            globalOffsetY += amount;
            RefreshGrid(true);
        }

        /// <summary>
        /// Moves the view south by amount cells.
        /// </summary>
        public void ShiftGridDown(int amount)
        {
            globalOffsetY -= amount;
            RefreshGrid(true);
        }

        /// <summary>
        /// The node at the map cell, or null when that cell is not marked or not in view.
        /// </summary>
        public GridNode GetNodeAt(int x, int y)
        {
            GridNode node;
            nodes.TryGetValue(new GridPosition(x, y), out node);
            return node;
        }

        /// <summary>
        /// Marks the cell on the map, unless it is already, and returns its node.
        /// </summary>
        public GridNode AddNode(GridPosition position)
        {
            if (map.GetNode(position) == null)
            {
                MapNode mapNode = new MapNode();
                map.AddNode(mapNode, position);
            }
            RefreshGrid(true);
            return GetNodeAt(position.x, position.y);
        }

        /// <summary>
        /// Adds the node for the cell that holds a grid position such as the mouse's.
        /// </summary>
        public GridNode AddNode(Vector2 gridPosition)
        {
            return AddNode(new GridPosition(Mathf.FloorToInt(gridPosition.x), Mathf.FloorToInt(gridPosition.y)));
        }

        /// <summary>
        /// Takes the node's cell off the map. A cell of a large island takes the whole island with
        /// it.
        /// </summary>
        public void DeleteNode(GridNode node)
        {
            MapNode mapNode = node.mapNode;
            if (mapNode.largeIslandRoot || mapNode.largeIslandLeaf)
            {
                GridPosition rootPosition = mapNode.largeIslandRoot ? mapNode.position : mapNode.largeIslandRootPosition;
                RemoveLeaves(rootPosition);
                map.RemoveNode(rootPosition);
            }
            map.RemoveNode(mapNode.position);
            RefreshGrid(true);
        }

        /// <summary>
        /// Turns a single island into a large one rooted at the node, adding leaves in the empty
        /// cells of its two by two block; a cell of a large island turns the island back into a
        /// single one at its root.
        /// </summary>
        public void ToggleLargeIslandStatus(GridNode node)
        {
            MapNode mapNode = node.mapNode;
            if (mapNode.largeIslandRoot || mapNode.largeIslandLeaf)
            {
                GridPosition rootPosition = mapNode.largeIslandRoot ? mapNode.position : mapNode.largeIslandRootPosition;
                RemoveLeaves(rootPosition);
                MapNode root = map.GetNode(rootPosition);
                if (root != null)
                {
                    root.largeIslandRoot = false;
                }
            }
            else
            {
                mapNode.largeIslandRoot = true;
                mapNode.largeIslandRootPosition = mapNode.position;
                GridPosition[] leaves = new GridPosition[]
                {
                    new GridPosition(mapNode.position.x, mapNode.position.y + 1),
                    new GridPosition(mapNode.position.x + 1, mapNode.position.y + 1),
                    new GridPosition(mapNode.position.x + 1, mapNode.position.y)
                };
                foreach (GridPosition leaf in leaves)
                {
                    if (map.GetNode(leaf) == null)
                    {
                        MapNode leafNode = new MapNode();
                        leafNode.largeIslandLeaf = true;
                        leafNode.largeIslandRootPosition = mapNode.position;
                        map.AddNode(leafNode, leaf);
                    }
                }
            }
            RefreshGrid(true);
        }

        void RemoveLeaves(GridPosition rootPosition)
        {
            foreach (MapNode mapNode in new List<MapNode>(map.nodes.Values))
            {
                if (mapNode.largeIslandLeaf && mapNode.largeIslandRootPosition == rootPosition)
                {
                    map.RemoveNode(mapNode.position);
                }
            }
        }

        /// <summary>
        /// Puts the mark icon on the node, or takes it off if it is there.
        /// </summary>
        public void ToggleMark(GridNode node, string iconID)
        {
            if (!node.mapNode.marks.Remove(iconID))
            {
                node.mapNode.marks.Add(iconID);
            }
            node.RefreshMarks();
        }

        /// <summary>
        /// The grid position under a point in the grid's local space. Cell x covers x up to x + 1,
        /// so flooring gives the cell.
        /// </summary>
        public Vector2 LocalCoordinatesToGridPosition(Vector2 localCoordinates)
        {
            Vector2 center = rectCenter;
            return new Vector2(
                (localCoordinates.x - center.x) / nodeWidth + globalOffsetX + 0.5f,
                (localCoordinates.y - center.y) / nodeHeight + globalOffsetY + 0.5f);
        }

        /// <summary>
        /// The centre, in the grid's local space, of the cell that holds the grid position. The
        /// cell at the global offset sits at the centre of the grid's rect.
        /// </summary>
        public Vector2 GridPositionToLocalCoordinates(Vector2 gridPosition)
        {
            Vector2 center = rectCenter;
            return new Vector2(
                center.x + (Mathf.FloorToInt(gridPosition.x) - globalOffsetX) * nodeWidth,
                center.y + (Mathf.FloorToInt(gridPosition.y) - globalOffsetY) * nodeHeight);
        }
    }
}
