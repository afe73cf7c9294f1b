using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One marked cell on the map grid: the UI element of a MapNode, placed and sized by its
/// GridController. Clicking it selects it.
/// </summary>
public class GridNode : MonoBehaviour, IPointerClickHandler
{
    [Tooltip("Shows the node's marks; found in the children when unset.")]
    public GUIMapNode guiMapNode;

    GridController _gridController;
    MapNode _mapNode;
    RectTransform _rectTransform;

    public MapNode mapNode
    {
        get { return _mapNode; }
    }

    public RectTransform rectTransform
    {
        get { return _rectTransform; }
    }

    public GridPosition globalCoordinates
    {
        get { return _mapNode.position; }
    }

    public int globalCoordinateX
    {
        get { return _mapNode.position.x; }
    }

    public int globalCoordinateY
    {
        get { return _mapNode.position.y; }
    }

    public bool largeIslandRoot
    {
        get { return _mapNode.largeIslandRoot; }
    }

    public bool largeIslandLeaf
    {
        get { return _mapNode.largeIslandLeaf; }
    }

    public GridPosition largeIslandRootPosition
    {
        get { return _mapNode.largeIslandRootPosition; }
    }

    void Awake()
    {
        _rectTransform = GetComponent<RectTransform>();
        if (guiMapNode == null)
        {
            guiMapNode = GetComponentInChildren<GUIMapNode>();
        }
    }

    /// <summary>
    /// Called by the grid controller when it makes the node.
    /// </summary>
    public void Init(GridController gridController, MapNode mapNode)
    {
        _gridController = gridController;
        _mapNode = mapNode;
        RefreshMarks();
    }

    public void RefreshMarks()
    {
        guiMapNode.ShowMarks(_mapNode.marks, _gridController.map);
    }

    public void SelectNode()
    {
        _gridController.selectedGridNode = this;
    }

    /// <summary>
    /// Clears the grid's selection if this node holds it.
    /// </summary>
    public void DeselectNode()
    {
        if (_gridController.selectedGridNode == this)
        {
            _gridController.selectedGridNode = null;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        SelectNode();
    }
}
