using UnityEngine;
using System.Collections;

public class HashLearn : MonoBehaviour 
{
	public int z;
	public int width = 512;
	public int height = 512;
	public int firstPrime = 1;
	public int secondPrime = 3;
	public int thirdPrime = 8363;
	public float threshhold = 0.5f;
	public float framespeed = 1f;
	private Texture2D currentTex;
	
	// Hash is a way to take an x and y coordinate, and make the coordinate itself come up with a random number based on the location in a grid, so if it returns 234, it checks again it returns 234
	public float Noise (int x, int y)
	{
		
		// Mixes coordinates into one integer; the multiplications wrap silently on overflow.
		int n = x*firstPrime+y*secondPrime;
		n = (n<<13)^n;
		// Masking to 31 bits gives 0 to 2^31-1, divided by 2^30 gives 0 to 2, so the result falls
		// in -1 to 1.
		return 1-((n*(n*n*15731+789221)+1376312589) & 0x7fffffff)/1073741824.0f;
	}
	
	public float Noise (int x, int y, int z)
	{
		int n = x*firstPrime+y*secondPrime+z*thirdPrime;
		n = (n<<13)^n;
		return 1-((n*(n*n*15731+789221)+1376312589) & 0x7fffffff)/1073741824.0f;
	}
	
	private void SetTexture(int width, int height)
	{
		Texture2D newTex = new Texture2D(width, height);
		if (currentTex != null)
		{
			Destroy(currentTex);
		}
		currentTex = newTex;
		
		//change the texture bit
		Color[] colorMap = new Color[newTex.width * newTex.height]; //make a new basic one that is solid color (all color values of zero)
		
		GetComponent<Renderer>().material.mainTexture = newTex;
		
		for (int zz = 0; zz < newTex.height; zz++)
		{
			for (int x = 0; x < newTex.width; x++)
			{
				// Maps noise from -1 to 1 into 0 to 1 before the threshold; a threshold of 0.5
				// splits roughly half the pixels.
				float val = (Noise(x, zz, z)+1)/2f;
				float red;
				float green;
				
				if (val > threshhold)
				{
					red = 0;
					green = 0;
				}
				else
				{
					red = 1;
					green = 1;
				}
				
				// Pixels above the threshold become blue, others white; rows are zz, so index is
				// row times width plus column.
				colorMap[zz * newTex.width+x] = new Color(red, green, 1);
			}
		}
		
		//apply
		newTex.SetPixels(colorMap);
		newTex.Apply();
	}
	
	public IEnumerator TextureCo()
	{
		while (true)
		{
			SetTexture(width, height);
			z++;
			yield return new WaitForSeconds(framespeed);
		}
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	void OnGUI () 
	{
		if (GUI.Button(new Rect(10, 70, 50, 30), "Click"))
		{
			// Every click starts another loop, so clicks stack extra texture updates.
			StartCoroutine(TextureCo());
		}
		
	}
	
}
