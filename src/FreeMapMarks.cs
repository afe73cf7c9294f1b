/*
 * Offers a per-save count of free map marks, stored under the save prefix plus "FreeIslandMarks",
 * and fills the new map with that many island cells. Start shows a button when the count is above
 * zero. Pressing it asks a yes/no question. Yes rebuilds the map and sets the count to zero. No
 * leads to a second question, where answering no also sets it to zero. PopulateMap scans ever
 * larger squares around the origin for island cells, keeps the nearest ones, then completes any
 * 2x2 large islands so none are left partial.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class FreeMapMarks : MonoBehaviour 
{
    public UIElement uiElement;
    public GridController mapGridController;

	void Start () 
    {
        int freeMarks = GlobalState.instance.GetInt(SaveMaster.currentSavePrefix + "FreeIslandMarks");
        if (freeMarks > 0)
        {
            uiElement.Show();
        }
	}

    public void ButtonPressed()
    {
        // The button is hidden first so it can't be pressed again while the dialog is open.
        uiElement.Hide();
        int freeMarks = GlobalState.instance.GetInt(SaveMaster.currentSavePrefix + "FreeIslandMarks");
        //ask yes or no
        DialogUI.instance.bodyLabel.text = "You had "+freeMarks+" locations correctly marked on your old map. Would you like for the game to automatically mark that many locations on your new map?";
        DialogUI.instance.Show(DialogCallback);
    }

    void DialogCallback(bool answeredYes)
    {
        if (answeredYes)
        {
            PopulateMap();
            // The count is zeroed only after the map has been filled, so the offer is used up just
            // once.
            GlobalState.instance.SetInt(SaveMaster.currentSavePrefix + "FreeIslandMarks", 0);
        }
        else
        {
            // Declining the fill doesn't clear the offer yet; the second answer decides whether
            // the button comes back next start.
            DialogUI.instance.bodyLabel.text = "Ok, leaving your map like it is. Would you like to be asked again next time you start your game?";
            DialogUI.instance.Show(DialogCallback2);
        }
    }

    void DialogCallback2(bool answeredYes)
    {
        // Only a no here zeroes the count; a yes leaves it, so Start shows the button again next
        // time.
        if (!answeredYes)
        {
            GlobalState.instance.SetInt(SaveMaster.currentSavePrefix + "FreeIslandMarks", 0);
        }
    }

    void PopulateMap()
    {
        int freeMarks = GlobalState.instance.GetInt(SaveMaster.currentSavePrefix + "FreeIslandMarks");
        //map marks them up to the largeness of the island
        List<MapNode> largerNeededNodes = new List<MapNode>(freeMarks);
        // The starting half-width is derived from the count, and the loop doubles it before its
        // first scan. For example, 10 marks gives ceil(sqrt(100)/2) = 5, so the first pass scans x
        // and y from -10 to 9, which is 400 cells.
        int size = Mathf.CeilToInt(Mathf.Sqrt(freeMarks*10F)/2F);


        // The loop repeats with a doubled square until it holds at least as many island cells as
        // marks, so the indexing below stays in range.
        while (largerNeededNodes.Count < freeMarks)
        {
            // The list is rebuilt on each pass so cells from the smaller square are not counted
            // twice.
            largerNeededNodes.Clear();
            size *= 2;
            for(int x = -size; x < size; x ++ )
            {
                for(int y = -size; y < size; y ++ )
                {
                    GridPosition existingPosition;
                    GridPosition myPos = new GridPosition(x, y);
                    // existingPosition receives the cell that the occupying island is registered
                    // at, which for a large island is its root.
                    if (IslandPlacement.instance.DoesContainIsland(myPos, out existingPosition))
                    {
                        MapNode node = new MapNode();
                        node.position = myPos;
                        IslandSpawnConstraints constrains = IslandPlacement.instance.GetConstraintsForGridLoc(existingPosition);
                        // Size 2 islands cover several cells. A cell equal to the registered
                        // position is the root, and any other cell is a leaf pointing back to that
                        // root.
                        if (constrains.size == 2)
                        {
                            if (existingPosition == myPos)
                            {
                                node.largeIslandRoot = true;
                                node.largeIslandRootPosition = myPos;
                            }
                            else
                            {
                                node.largeIslandRootPosition = existingPosition;
                                node.largeIslandLeaf = true;
                            }
                        }
                        largerNeededNodes.Add(node);
                    }
                }
            }
        }
            

        //order by distance from origin
        GridPosition origin = GridPosition.zero;
        // Sorting by squared distance puts the nearest islands first; LINQ OrderBy keeps scan
        // order for equal distances.
        MapNode[] nodesOrderedByDistance = largerNeededNodes.OrderBy(pos => pos.position.SquareDistance(origin)).ToArray();

        
        //clear the current map
        Map.instance.Clear();
        
        //fill the map with a set of nodes equal to the freemarks petered out to the size of nodes necessary to complete islands
        for(int i = 0; i < freeMarks; i ++ )
        {
            MapNode node = nodesOrderedByDistance[i];
            Map.instance.AddNode(node, node.position);
        }
        //find all of the nodes
        MapNode[] allNodes = Map.instance.nodes.Values.ToArray();
        //find all of the nodes which need completions
        foreach(MapNode node in allNodes)
        {
            //if it is a leaf node and not in the map, add it as a root
            if (node.largeIslandLeaf)
            {
                // A leaf whose root was not among the chosen cells gets its root created, together
                // with the other leaves.
                MapNode root = Map.instance.GetNode(node.largeIslandRootPosition);
                if (root == null)
                {
                    MapNode rootNode = new MapNode();
                    rootNode.position = node.largeIslandRootPosition;
                    rootNode.largeIslandRoot = true;
                    rootNode.largeIslandRootPosition = rootNode.position;
                    Map.instance.AddNode(rootNode, rootNode.position);
                    MakeLeaves(rootNode);
                }
            }
            else if (node.largeIslandRoot)
            {
                // A root that was chosen gets any of its missing leaves filled in.
                MakeLeaves(node);
            }
        }

        // The grid is rebuilt only after all additions so it reflects the completed map.
        mapGridController.InitGrid();
    }

    /// <summary>
    /// A large island is a 2x2 block with the root at its lower-left. A root at (3,4) gives leaves
    /// at (3,5), (4,5) and (4,4).
    /// </summary>
    void MakeLeaves(MapNode rootNode)
    {
        GridPosition[] leaves = new GridPosition[]
        {
            new GridPosition(rootNode.position.x, rootNode.position.y+1), 
            new GridPosition(rootNode.position.x+1, rootNode.position.y+1), 
            new GridPosition(rootNode.position.x+1, rootNode.position.y)
        };

        foreach(GridPosition leaf in leaves)
        {
            // Existing nodes are skipped, so leaves already placed in the first pass are not
            // replaced.
            if (Map.instance.GetNode (leaf) == null)
            {
                MapNode newNode = new MapNode();
                newNode.largeIslandLeaf = true;
                newNode.largeIslandRootPosition = rootNode.position;
                newNode.position = leaf;
                Map.instance.AddNode(newNode, newNode.position);
            }
        }
    }

}
