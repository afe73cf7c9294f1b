using UnityEngine;

public class RandomSelectorDebug : MonoBehaviour 
{
	public int samples = 10;
	// Use this for initialization
	void Start () 
	{
		float total = 0;
		int iterations = 0;
		
		// Samples a 2*samples square grid of coordinates from -samples to samples-1; samples 10
		// gives 400 values.
		for (int z = -samples; z < samples; z++) 
		{
			for (int x = -samples; x < samples; x++) 
			{
				float random = RandomLibrary.Range(x, z, 0, 2);
				
				total += random;
				
				iterations++;
			}
		}
		
		// With samples at zero no iterations run and the average is NaN.
		print ("average " + total/iterations);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
