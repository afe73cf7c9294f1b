/*
 * Two buttons spawn and remove instances of the prefab through its recycle bin. Each new object is
 * placed two units further along negative X and queued, so removal takes the oldest first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RecyclingTest : MonoBehaviour 
{
	public GameObject prefab;
	
	private RecycleBin _bin;
	private Queue<GameObject> _gameObjectQueue = new Queue<GameObject>();
	private float _xLoc = 0.0f;
	
	// Use this for initialization
	void Start () 
	{
		_bin = RecycleBinManager.GetRecycleBin(prefab);
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(10, 10, 100, 50), "Add Object"))
		{
			Vector3 newPosition = new Vector3(_xLoc, 0, 0) + transform.position;
			_xLoc -= 2;
			
			GameObject newObject = _bin.Add(newPosition, Quaternion.identity);
			_gameObjectQueue.Enqueue(newObject);
		}
		
		if (GUI.Button(new Rect(10, 100, 100, 50), "Remove Object"))
		{
			// Removal does nothing when the queue is empty.
			if (_gameObjectQueue.Count > 0)
			{
				GameObject goToRemove = _gameObjectQueue.Dequeue();
				_bin.Remove(goToRemove);
			}
		}
	}
}
