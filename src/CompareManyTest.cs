/*
 * Prints CompareHelper.CompareMany's result for strings1, given the inspector flags and a
 * membership test against strings2.
 */
using UnityEngine;
using System.Linq;

public class CompareManyTest : MonoBehaviour
{
	public bool or;
	public bool not;
	public string[] strings1;
	public string[] strings2;
	
	void Start()
	{
		print(CompareHelper.CompareMany(strings1, not, or, s => strings2.Contains(s)));
	}
}
