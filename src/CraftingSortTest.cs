/*
 * Feeds the inspector-configured buckets, then the ingredients, into a CraftingSort keyed by their
 * names, then prints whether a solution exists and the names of the buckets left empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class CraftingSortTest : MonoBehaviour 
{
	public List<CraftingSortTestObject> ingredients = new List<CraftingSortTestObject>();
	public List<CraftingSortTestObject> buckets = new List<CraftingSortTestObject>();
	
	void Start () 
	{
		CraftingSort<string> test = new CraftingSort<string>();

		AddBuckets(test);
		AddIngredients(test);
	
		print(test.DoesSolutionExist());
		print("leftover buckets are : ");
		string[] lefts = test.GetEmptyBucketReferences();
		foreach(string s in lefts)
		{
			print(s);
		}
	}
	
	void AddBuckets(CraftingSort<string> sort)
	{
		foreach(CraftingSortTestObject o in buckets)
		{
			sort.AddBucket(o.name, o.values);
		}
	}
	
	void AddIngredients(CraftingSort<string> sort)
	{
		foreach(CraftingSortTestObject o in ingredients)
		{
			sort.AddIngredient(o.name, o.values);
		}
	}
}

/// <summary>
/// Serializable so each entry's name and value list can be edited in the inspector lists above.
/// </summary>
[System.Serializable]
public class CraftingSortTestObject
{
	public string name;
	public List<int> values;
}
