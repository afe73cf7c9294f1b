/*
 * Switches the map UI between mouse and gamepad layouts and, with a gamepad, runs an
 * island-selection mode in which a node-sized button marks the grid cell at the grid's global
 * offset. Start subscribes to input-mode changes and to the map panel's state changes, and both
 * routes end in SetGamepadMapSelection. That method toggles the visible elements, recentres the
 * scroll rect, sets the selected UI object and adds or removes the map input context. The three
 * private flags carry the state these handlers share.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;


public class MapGamepadController : MonoBehaviour
{
    public GridController gridController;
    public InputContext mapInputContext;
    public InputContext nodeEditInputContext;
    public UIElement mapUIElement;
    public UIElement gridUIElement;
    public UIElement gamepadGridSelectionButtonUIElement;
    public UIElement gamepadIslandSelectionButtonUIElement;
    public UIElement closeMapButtonUIElement;
    public Selectable gamepadMapSelectable;
    public Selectable gamepadIslandSelectable;

    bool _mapUIActive = false;
    bool _gamepadActive = false;
    bool _gamepadIslandSelectionMode = false;

    //this is ultra gross code. I Hate it.
    //but it was never supposed to be this complicated to begin with
    //so...hacks are inevitable I guess?

    RectTransform islandSelectionRectTransform;



    // Use this for initialization
    void Start()
    {
        InputMode.instance.gamepadActiveStateChangedEvent += EnableGamepadMode;
        mapUIElement.stateChangedEvent += OnMapUIActive;
        // Cached here because LateUpdate resizes this rect every frame.
        islandSelectionRectTransform = gamepadIslandSelectionButtonUIElement.GetComponent<RectTransform>();
        // Applies the current input mode right away, so the layout is correct before any change
        // event arrives.
        EnableGamepadMode(InputMode.usingGamepad);
    }

    private void LateUpdate()
    {
        // Keeps the island cursor exactly one node in size each frame, so it follows zoom changes
        // to nodeWidth and nodeHeight.
        islandSelectionRectTransform.sizeDelta = new Vector2(gridController.nodeWidth, gridController.nodeHeight);
    }


    public void EnableGamepadMode(bool gamepadMode)
    {
        _gamepadActive = gamepadMode;
        // Gamepad mode hides the grid and the close button and shows the grid-selection button;
        // mouse mode does the reverse.
        gridUIElement.SetState(!gamepadMode);
        gamepadGridSelectionButtonUIElement.SetState(gamepadMode);
        closeMapButtonUIElement.SetState(!gamepadMode);
        if (gamepadMode == false)
        {
            gamepadIslandSelectionButtonUIElement.SetState(false);
            // _gamepadActive is already false here, so this call takes the else branch: it clears
            // the mode flag and removes the map context.
            SetGamepadMapSelection(false);
        }
    }

    public void OnMapUIActive(UIElement element, bool active)
    {
        _mapUIActive = active;
        // Closing the map ends island selection and drops the node-edit context as well.
        if (active == false)
        {
            SetGamepadMapSelection(false);
            SaltInputManager.instance.RemoveContext(nodeEditInputContext);
        }
    }

    //adds  and remotes the input context
    //since we are overriding scroll direction with the gamepad
    public void SetMapInputContext(bool contextActive)
    {
        if (contextActive)
        {
            SaltInputManager.instance.AddContext(mapInputContext);
        }
        else
        {
            SaltInputManager.instance.RemoveContext(mapInputContext);
        }
    }

    /// <summary>
    /// Has an effect only while the gamepad is active; otherwise it just clears the mode flag, hides
    /// the island cursor and removes the map input context.
    /// </summary>
    public void SetGamepadMapSelection(bool selectionEnabled)
    {
        if (_gamepadActive)
        {
            _gamepadIslandSelectionMode = selectionEnabled;
            // While selecting, the grid is shown and the grid-selection button hidden; leaving
            // selection reverses both.
            gamepadGridSelectionButtonUIElement.SetState(!selectionEnabled);
            gridUIElement.SetState(selectionEnabled);
            if (_mapUIActive)
            {
                // SetAddIslandButtonStatus below sets the selected object again, to the cursor or
                // to the node under the offset.
                EventSystem.current.SetSelectedGameObject(gamepadGridSelectionButtonUIElement.gameObject);
            }

            // SetAddIslandButtonStatus may hide the cursor again if a node already occupies the
            // centre cell.
            gamepadIslandSelectionButtonUIElement.SetState(selectionEnabled);

            // Resets both scroll axes to normalized 0.5.
            gridController.mapScrollRectController.CenterScrollRectInViewport();
            SetAddIslandButtonStatus();

            if (selectionEnabled)
            {
                // Entering selection drops the node-edit context and deselects any node, so no
                // node stays selected while the cursor moves.
                SaltInputManager.instance.RemoveContext(nodeEditInputContext);
                if (gridController.selectedGridNode != null)
                {
                    gridController.selectedGridNode.DeselectNode();
                }
            }

            // The map input context is present only while selection mode is on.
            SetMapInputContext(selectionEnabled);
        }
        else
        {
            _gamepadIslandSelectionMode = false;
            gamepadIslandSelectionButtonUIElement.SetState(false);
            SetMapInputContext(false);
        }
    }

    public void SetAddIslandButtonStatus()
    {
        // The cell at (globalOffsetX, globalOffsetY) is the one the cursor stands for. If it is
        // empty, the cursor is shown (only in selection mode), resized and focused; if it is
        // occupied, the cursor is hidden and the node itself gets focus.
        GridNode hoveringNode = gridController.GetNodeAt(gridController.globalOffsetX, gridController.globalOffsetY);
        if (hoveringNode == null)
        {
            if (_gamepadIslandSelectionMode == true)
            {
                gamepadIslandSelectionButtonUIElement.SetState(true);
            }
            islandSelectionRectTransform.sizeDelta = new Vector2(gridController.nodeWidth, gridController.nodeHeight);
            EventSystem.current.SetSelectedGameObject(islandSelectionRectTransform.gameObject);
        }
        else
        {
            gamepadIslandSelectionButtonUIElement.SetState(false);
            EventSystem.current.SetSelectedGameObject(hoveringNode.gameObject);
        }
    }

}
