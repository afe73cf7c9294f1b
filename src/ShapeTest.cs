using UnityEngine;

public class ShapeTest : MonoBehaviour 
{
	public Shape myCircle;
	
	// Use this for initialization
	void Start () 
	{
		Circle ourCircle = new Circle();
		ourCircle.radius = 5;
		myCircle = ourCircle;
		
		// Point (0, 5) lies exactly on the radius-5 circle, so the print depends on whether
		// InBounds includes the edge.
		if (myCircle.InBounds(new Vector2(0, 5)))
		{
			print ("in bounds");
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
