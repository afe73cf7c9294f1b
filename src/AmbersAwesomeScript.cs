using UnityEngine;

public class AmbersAwesomeScript : MonoBehaviour 
{
	public Renderer[] otherRenderers;
	
	private float velocity = 0.01f;
	
	// Use this for initialization
	void Start () 
	{
		GetComponent<Renderer>().material.color = RandomColor();
		
		//for loop
		for (int i = 0; i < 11; i++)
		{
			print(i);
		}
		
		int j = 0;
		
		while (j < 11)
		{
			print (j);
			j++;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves in units per frame and forces y and z to zero every frame.
		transform.position = new Vector3(transform.position.x + velocity, 0, 0);
		
		// Reverses direction past 1 or below 0 with a random speed of 0.01 to 0.06 per frame.
		if (transform.position.x > 1f)
		{
			velocity = -Random.Range(0.01f, 0.06f);
			SetAllColors (RandomColor());
		}
		else if (transform.position.x < 0f)
		{
			velocity = Random.Range(0.01f, 0.06f);
			SetAllColors(RandomColor());
		}
	}
	
	void SetAllColors(Color color)
	{
		//set the color of the first object
		GetComponent<Renderer>().sharedMaterial.color = color; //the shared material on the object, so the actual asset
		
		foreach (Renderer renderer in otherRenderers)
		{
			renderer.material.color = color;
		}
	}

	//generate a random color returning this as a color
	Color RandomColor()
	{
		float r = Random.value;
		float g  = Random.value;
		float b = Random.value;
		
		return new Color(r, g, b);
	}
}
