/*
 * Shows that a method overwriting elements of a passed int array changes the caller's array, so 3,
 * 4, 5 are printed.
 */
using UnityEngine;

public class ArrayPassingTest : MonoBehaviour 
{

	void Start () 
	{
		int[] data = new int[]{1,2,3};
		ArrayTest(data);
	}
	
	void ArrayTest ( int[] data)
	{
		int[] changes = new int[]{3,4,5};
		for(int i = 0; i < data.Length; i++)
		{
			data[i] = changes[i];
		}
		
		foreach(int i in data)
		{
			print(i);
		}
	}
	
	void Update () 
	{
		
	}
}
