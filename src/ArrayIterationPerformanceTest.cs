/*
 * On start, builds an array of arraySize new objects, then writes each object's field 100 times in
 * two passes: once indexing the array on every write, once through a local reference cached per
 * element.
 */
using UnityEngine;

public class ArrayIterationPerformanceTest : MonoBehaviour 
{
	public int arraySize = 1024;
	
	void Start () 
	{
		EmptyClass[] array = new EmptyClass[arraySize];
		for(int i = 0; i < arraySize; i++)
		{
			array[i] = new EmptyClass();
		}
		
		int count = 100;
		
		for(int i = 0; i < array.Length; i++)
		{
			for(int j = 0; j < count; j++)
			{
				array[i].x = 0;
			}
		}
		
		for(int i = 0; i < array.Length; i++)
		{
			EmptyClass temp = array[i];
			for(int j = 0; j < count; j++)
			{
				temp.x = 0;
			}
		}
	}
	
	class EmptyClass
	{
		public int x = 3;
	}
}
