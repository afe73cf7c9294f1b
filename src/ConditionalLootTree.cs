/*
 * Produces loot items by weighted random choice among loot nodes found under this tree, after
 * checking the tree's conditions and an overall chance. GenerateLoot checks the conditions and the
 * chance once, then calls GenerateOneItem count times; each call rebuilds the list of eligible
 * nodes, picks one by weight and instantiates its prefab. Every random draw goes through
 * GetRandomValue, which uses either UnityEngine.Random or a RandomLibraryIterator built in Start
 * from the object's virtual x and z position. When positionBased is set, Start must run before any
 * loot is generated, or no iterator exists.
 */
using UnityEngine;
using System.Linq;

public class ConditionalLootTree : ConditionTree, ILootGenerator {

	[Range(0, 1)]
	public float chance = 1;

	public int count = 1;
	public GameObject conditionsGO;
	
	public bool positionBased;

	/// <summary>
	/// Created only in Start and only when positionBased is true; it is read by GetRandomValue in
	/// that mode.
	/// </summary>
	RandomLibraryIterator rnd;

	public Item[] GenerateLoot () {

        // With no separate conditions object, the tree's own GameObject supplies the root
        // conditions.
        if(!conditionsGO)
            conditionsGO = gameObject;

        if(!Conditional.CheckConditionsOnGameObject (conditionsGO)) {
            print ("failed root conditions");
            return new Item[0];
        }

        // A draw in [0, 1] is compared against chance, so chance 1 always passes and chance 0
        // passes only on a draw of exactly 0.
        if(GetRandomValue (0, 1) > chance) {
            print ("failed root chance");
            return new Item[0];
        }

        System.Collections.Generic.List<Item> output = new System.Collections.Generic.List<Item>();

        // Each pass is an independent weighted pick, so the same node can be chosen more than
        // once; a pass that yields no item just adds nothing.
        for(int i = 0; i < count; i++) {
            Item item = GenerateOneItem ();

            if(item)
                output.Add (item);
        }

        return output.ToArray();
    }

    Item GenerateOneItem () {
        // Eligible nodes are rebuilt on every pick, so an item generated earlier can already
        // change what Item.PrefabCanBeLoot allows.
        LootTreeNode[] allLeavesAndBranches = Traverse<LootTreeNode> ();
        LootTreeNode[] availableLootNodes = allLeavesAndBranches.Where (n => Item.PrefabCanBeLoot (n.itemPrefab)).ToArray();

        WeightedSelector<LootTreeNode> selector = new WeightedSelector<LootTreeNode>();

        foreach(LootTreeNode node in availableLootNodes) {
            selector.Add (node, node.weight);
        }

        // The draw runs from 0 to the summed weight; with weights 1 and 3 the total is 4, so the
        // second node takes roughly three quarters of the range.
        LootTreeNode selectedNode = selector.Select (GetRandomValue (0, selector.GetTotalWeight()));

        if(selectedNode == null)
            return null;

        return GenerateLootItem (selectedNode);
    }

    /// <summary>
    /// Virtual, so a subclass can replace the source of every random value this tree draws.
    /// </summary>
    protected virtual float GetRandomValue (float min, float max) {
        if(positionBased)
            return rnd.NextRange (min, max);

        return Random.Range (min, max);
    }

    void Start () {
        if(positionBased) {
            Vector3 virtualPosition = transform.GetVirtualPosition ();
            rnd = new RandomLibraryIterator (virtualPosition.x, virtualPosition.z);
        }
    }

    Item GenerateLootItem (LootTreeNode lootNode) {
        GameObject itemGO = Instantiate (lootNode.itemPrefab) as GameObject;
        Item item = itemGO.GetComponent<Item> ();

        // The float draw is rounded: minStackSize 1 and maxStackSize 3 with a draw of 2.4 give 2.
        // The stackSize setter then clamps the result to the item's own maxStackSize.
        if(item.isStackable)
            item.stackSize = Mathf.RoundToInt (GetRandomValue (lootNode.minStackSize, lootNode.maxStackSize));

        return item;
    }


}
