/*
 * Tracks which grid cell is under the mouse each frame, moves the single add-node button onto that
 * cell and shows it only over empty cells. It raises gridPositionChangedEvent with the old and new
 * cell on every change. Clicking the button adds a node at the mouse position, selects it and runs
 * addIslandActions. Gamepad mode switches disable the button through SetMouseInteractionEnabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// handles mouse interactions with the map,
/// and generating the "create new tile" button under the mouse
/// </summary>
[RequireComponent(typeof(GridController))]
public class MapMouseInteraction : MonoBehaviour
{
    /// <summary>
    /// Set only in Update, and only when the floored cell under the mouse differs from the stored
    /// one.
    /// </summary>
    GridPosition _currentMouseGridPosition;
    public GridPosition currentMouseGridPosition
    {
        get
        {
            return _currentMouseGridPosition;
        }
    }

    public GameObject addNodeButtonPrefab;
    public RectTransform viewPort;
    RectTransform gridTransform;
    GridController gridController;
    RectTransform addNodeButton;
    CanvasGroup addNodeButtonCanvasGroup;
    UIElement buttonUIElement;

    //if there are actions, run them when the add island button is clicked
    public GameObject addIslandActions;


    public event EventHandler<GridPositionChangedEventArgs> gridPositionChangedEvent;

    // Use this for initialization
    void Start()
    {
        gridTransform = GetComponent<RectTransform>();
        // RequireComponent guarantees this component is present.
        gridController = GetComponent<GridController>();

        //make add tile button
        addNodeButton = Instantiate(addNodeButtonPrefab).GetComponent<RectTransform>();
        addNodeButton.SetParent(transform, false);
        addNodeButton.GetComponentInChildren<Button>().onClick.AddListener(AddNewNode);

        addNodeButtonCanvasGroup = addNodeButton.GetComponent<CanvasGroup>();
        buttonUIElement = addNodeButton.GetComponentInChildren<UIElement>();

        // The handler receives the gamepad-active flag.
        InputMode.instance.gamepadActiveStateChangedEvent += SetMouseInteractionEnabled;

        //hack-ass but not sure how else to make "SetDirtyMap" work in the input action
        gridController.gridUpdated += GridUpdatedEventHandler;
        // Both event kinds reposition the button, because a shift or zoom changes the cell under a
        // mouse that has not moved.
        gridController.gridUpdatedLite += GridUpdatedEventHandler;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 newMouseGridPosition = GetMouseGridPosition();
        // Floored, so a negative position such as -0.5 falls in cell -1, the cell the button is put on.
        GridPosition mouseCell = new GridPosition(Mathf.FloorToInt(newMouseGridPosition.x), Mathf.FloorToInt(newMouseGridPosition.y));
        //if changed
        if (mouseCell != currentMouseGridPosition)
        {
            //make sure the button is in the proper position
            GridPosition oldMouseGridPosition = _currentMouseGridPosition;
            _currentMouseGridPosition = mouseCell;
            // Moves the button last among its siblings so it draws above nodes added since.
            addNodeButton.SetAsLastSibling();
            // An occupied cell hides the button, so a node cannot be added on top of another.
            if (gridController.nodes.ContainsKey(mouseCell))
            {
                buttonUIElement.Hide();
            }
            else
            {
                buttonUIElement.Show();
            }

            UpdateAddNodeSizeAndPosition();

            if (gridPositionChangedEvent != null)
            {
                gridPositionChangedEvent(this, new GridPositionChangedEventArgs(oldMouseGridPosition, _currentMouseGridPosition));
            }
        }
    }

    public void GridUpdatedEventHandler()
    {
        UpdateAddNodeSizeAndPosition();
    }

    private void UpdateAddNodeSizeAndPosition()
    {
        addNodeButton.sizeDelta = new Vector2(gridController.nodeWidth, gridController.nodeHeight);
        Vector2 newMouseGridPosition =  GetMouseGridPosition();
        // Recomputed from the live mouse position rather than from the stored cell.
        addNodeButton.localPosition = gridController.GridPositionToLocalCoordinates(newMouseGridPosition);
    }

    public bool AreCoordsWithinUiObject(Vector2 coords, GameObject gameObj)
    {
        // Takes the point into gameObj's local space and tests it against its rect; an object
        // without a RectTransform makes the cast throw.
        Vector2 localCoords = gameObj.transform.InverseTransformPoint(coords);
        return ((RectTransform)gameObj.transform).rect.Contains(localCoords);
    }

    public Vector2 GetMouseGridPosition()
    {
        // InverseTransformPoint treats the pixel mouse position as a world point.
        Vector2 mouseOffset = gridTransform.transform.InverseTransformPoint(Input.mousePosition);
        Vector2 newMouseGridPosition = gridController.LocalCoordinatesToGridPosition(mouseOffset);
		
        return newMouseGridPosition;
    }

    public void SetAddNodeButtonVisible(bool visible)
    {
        // Changes only the alpha; interactability and raycast blocking stay as they are.
        addNodeButtonCanvasGroup.alpha = visible ? 1 : 0;
    }

    /// <summary>
    /// For example, (3, -4) becomes "3E, 4S"; zero counts as E or N.
    /// </summary>
    string ConvertGridPosToText(GridPosition gridPosition)
    {
        string ewIndicator;
        string nsIndicator;
        int NSconvert = 1;
        int EWconvert = 1;
        if (gridPosition.x >= 0)
        {
            ewIndicator = "E";
        }
        else
        {
            ewIndicator = "W";
            EWconvert = -1;
        }
        if (gridPosition.y >= 0)
        {
            nsIndicator = "N";
        }
        else
        {
            nsIndicator = "S";
            NSconvert = -1;
        }
        //x/y text output thing
        string newUIText = gridPosition.x * EWconvert + ewIndicator + ", " + gridPosition.y * NSconvert + nsIndicator;

        return newUIText;
    }

    void AddNewNode()
    {
        // Uses the mouse position at click time, not the stored cell.
        Vector2 newMouseGridPosition = GetMouseGridPosition();
        GridNode newGridNode = gridController.AddNode(newMouseGridPosition);
        gridController.selectedGridNode = newGridNode;
        if (addIslandActions)
        {
            addIslandActions.RunActions();
        }
    }

    /// <summary>
    /// The flag is the gamepad state, so true makes the button invisible, non-interactable and
    /// transparent to raycasts, and false restores all three.
    /// </summary>
    public void SetMouseInteractionEnabled(bool interactionEnabled)
    {
        addNodeButtonCanvasGroup.alpha = interactionEnabled ? 0 : 1;
        addNodeButtonCanvasGroup.interactable = !interactionEnabled;
        addNodeButtonCanvasGroup.blocksRaycasts = !interactionEnabled;
    }
}
