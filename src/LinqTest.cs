using UnityEngine;
using System.Linq;

public class LinqTest : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		//basically just an example to represent multi-line statements. normally we would use .Select on a single line
		Transform[] transforms = GameObject.FindGameObjectsWithTag("Player")
											.Select(go => go.transform)
											.ToArray();
		
		foreach (Transform t in transforms)
		{
			print (t.name);
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
