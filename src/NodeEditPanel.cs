using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Edit panel for the selected island: shows its coordinates and which mark icons it carries.
/// </summary>
public class NodeEditPanel : MonoBehaviour {
    #region UI
    public string animationShowBool = "Shown";
	public Text islandLocLabel;
	public GridController gridController;
	public GridNode selectedGridNode;
	public MapNode selectedMapNode;

	public GameObject iconMenu;
	public GameObject iconButtonPrefab;

    public Animator animator;
    private int _animKey;

	List<Button> iconButtons;

    Color _selectedColor = Color.white;
	public Color selectedColor {
		get {
			return _selectedColor;
		}
		set {
			_selectedColor = value;
			foreach (Button b in iconButtons) {
				b.targetGraphic.color = new Color (_selectedColor.r, _selectedColor.g, _selectedColor.b, b.targetGraphic.color.a);
			}
		}
	}
    #endregion

    public Action OnRefreshEditPanel;

    void Start() {
        gridController.gridNodeSelected += SetSelectedMapNode;
        gridController.gridUpdated += RefreshEditPanel;
        //temporary place to put this, should probably make it so that it can take an init from one of the other canvas elements
        //maybe could leverage the gridcontroller
        InitEditPanel();
        if(animator == null)
        {
            animator = GetComponent<Animator>();
        }
        _animKey = Animator.StringToHash(animationShowBool);
        uiElement = gameObject.GetComponent<UIElement>();
    }

        /// <summary>
        /// Remembers the coordinates of the last selection so it can be found again after the grid
        /// rebuilds its node objects.
        /// </summary>
        GridPosition prevSelectedNodeCoords;
        bool prevSelectedNodeExists;
    #region UI related
    public void SetSelectedMapNode(GridNode newGridNode) {
        islandLocLabel.text = newGridNode.globalCoordinates.ToString();
        selectedGridNode = newGridNode;
        prevSelectedNodeCoords = new GridPosition(selectedGridNode.globalCoordinateX, selectedGridNode.globalCoordinateY);
        prevSelectedNodeExists = true;
        selectedMapNode = gridController.map.GetNode(new GridPosition(newGridNode.globalCoordinateX, newGridNode.globalCoordinateY));
        //this is an optimization that will probably need to change out, but for now it's saving some messy event checks
        RefreshEditPanel();
    }

    public void SetSelectedMapNode(GridPosition gridPos) {
        GridNode gridNode = gridController.GetNodeAt(gridPos.x, gridPos.y);
        if(gridNode != null) {
            SetSelectedMapNode(gridNode);
        } else {
            Debug.LogError(name + ": No node exists to select.", this);
        }
    }
    #endregion

    public void DeselectMapNode() {
        selectedGridNode = null;
        selectedMapNode = null;
        prevSelectedNodeExists = false;
        RefreshEditPanel();
    }

    public void DeleteSelectedMapNode()
    {
        if (selectedGridNode != null) {
            gridController.DeleteNode(selectedGridNode);
			selectedGridNode = null;
			selectedMapNode = null;
            prevSelectedNodeExists = false;
		}
		RefreshEditPanel();
	}

    public void ToggleLargeSelectedMapNode()
    {
        Debug.Log("Before:");
        Debug.Log("Selected node leaf status: " + selectedGridNode.largeIslandLeaf);
        Debug.Log("Selected node root status: " + selectedGridNode.largeIslandRoot);
        Debug.Log("Selected node rootposition status: " + selectedGridNode.largeIslandRootPosition);
        gridController.ToggleLargeIslandStatus(selectedGridNode);
        Debug.Log("After:");
        Debug.Log("Selected node leaf status: " + selectedGridNode.largeIslandLeaf);
        Debug.Log("Selected node root status: " + selectedGridNode.largeIslandRoot);
        Debug.Log("Selected node rootposition status: " + selectedGridNode.largeIslandRootPosition);
        RefreshEditPanel();
	}

    /// <summary>
    /// Recalculate nodepanel buttons/icons
    /// </summary>
	public void RefreshEditPanel() {

        //try to schibberino the node
        if (selectedGridNode == null)
        {
            //if we have something to reselect
            if (prevSelectedNodeExists)
            {
                //try and select a node thing at the set coords
                selectedGridNode = gridController.GetNodeAt(prevSelectedNodeCoords.x, prevSelectedNodeCoords.y);
                //if we didn't select anything, then the last selected thing was deleted, so clear current and hide
                if (selectedGridNode != null)
                {
                    selectedMapNode = gridController.map.GetNode(prevSelectedNodeCoords);
                    OnShow();
                }
                else
                {
                    prevSelectedNodeExists = false;
                    OnHide();
                    return;
                }
            }
            else
            {
                OnHide();
                return;
            }
        }
        else
        {
            //that shibberino went off without a problem, so show the windu
            OnShow();
        }

        //update all the icons so the correct ones are illuminated
        foreach (Button b in iconButtons)
		{
            bool found = false;
			IslandIcon iconObj = b.GetComponentInChildren<IslandIcon>();
			// Icons the node already has are shown at half alpha, all others at full.
			foreach (IslandIcon nodeIcon in selectedGridNode.guiMapNode.islandIcons)
			{
                if (iconObj.iconID == nodeIcon.iconID)
                {
                    found = true;
				}
			}
            if (found)
            {
                b.targetGraphic.color = new Color(b.targetGraphic.color.r, b.targetGraphic.color.g, b.targetGraphic.color.b, .5f);
            }
            else
            {
                b.targetGraphic.color = new Color(b.targetGraphic.color.r, b.targetGraphic.color.g, b.targetGraphic.color.b, 1f);
            }
        }

        if (OnRefreshEditPanel != null)
        {
            OnRefreshEditPanel();
        }
    }

	/// <summary>
	/// create a menu item for each type of icon
	/// </summary>
	public void InitEditPanel() {
		iconButtons = new List<Button>();

		Texture2D[] allAssetIcons = gridController.map.markTextures.Values.ToArray();



        int i = 0;
        foreach (Texture2D tex in allAssetIcons) {

            //create and parent the button to the menu obj
            GameObject buttonObj = Instantiate(iconButtonPrefab) as GameObject;
            buttonObj.transform.SetParent(iconMenu.transform, false);
            IslandIcon iconObj = buttonObj.GetComponentInChildren<IslandIcon>();

            iconObj.iconID = tex.name;
            iconObj.iconImage.texture = tex;
            Button button = buttonObj.GetComponent<Button>();

            button.targetGraphic = iconObj.GetComponent<RawImage>();
            // A click puts the icon on the selected island, or takes it off.
            button.onClick.AddListener(() => { gridController.ToggleMark(selectedGridNode, iconObj.iconID); RefreshEditPanel(); });
			iconButtons.Add(button);
            i++;
		}
	}

    #region UI anim/on/off
    UIElement uiElement;
    void OnShow()
    {
        if(animator)
        {
            animator.SetBool(_animKey, true);
        }
        if(uiElement)
        {
            uiElement.SetState(true);
        }
    }
    void OnHide()
    {
        if (animator)
        {
            animator.SetBool(_animKey, false);
        }
        if (uiElement)
        {
            uiElement.SetState(false);
        }

    }
    #endregion
}
