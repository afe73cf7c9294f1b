/*
 * Builds a procedural starfield texture and assigns it to this object's renderer material on
 * Start. RefreshTexture recreates the random iterator and recomputes the star count. It then draws
 * either a greyscale Perlin noise map or scattered stars whose brightness is scaled by that noise.
 * Toggling the button field in play reruns it.
 */
using UnityEngine;

public class StarfieldTexture : MonoBehaviour {
	public bool perlinOnly;
	public bool button;
	public PerlinNoiseParameters perlin;
	public float density = 0.02f;
	[Range(0f,1f)]
	public float colorVariance;
	[Range(0f,1f)]
	public float minBrightness;
	[Range(0f,1f)]
	public float LargeBrightnessThreshold = 0.95f;
	public int starCount = 5242;
	public int texSize = 512;
	RandomLibraryIterator rnd = new RandomLibraryIterator(0,0);
	bool _lastButtonVal;
	// Use this for initialization
	void Start () {
		RefreshTexture();
	}
	
	// Update is called once per frame
	void Update () {
		// Any change of the button value, on or off, triggers a rebuild.
		if(button != _lastButtonVal)
		{
			_lastButtonVal = button;
			RefreshTexture();
		}
	}
	void RefreshTexture()
	{
		// Recreating the iterator with the same arguments makes each refresh start from the same
		// random state.
		rnd = new RandomLibraryIterator(0,0);
		// Density sets the count, overriding the field: 512 * 512 * 0.02 = 5242.88, which floors
		// to 5242.
		starCount = Mathf.FloorToInt(texSize * texSize * density);
		if(perlinOnly)
			SetPerlinTexture();
		else
			SetStarTexture(starCount);
	}
	void SetStarTexture(int count)
	{
		Texture2D tex = new Texture2D(texSize,texSize);
		Color[] cArray = new Color[tex.width * tex.height];
		GetComponent<Renderer>().material.mainTexture = tex;
		
		BucketFill(cArray, Color.black);
		
		int inc = 0;
		for(int i=0; i < count; i++)
		{
			inc += 7;
			int rndX = rnd.NextRange(0,texSize - 1);
			int rndY = rnd.NextRange(0,texSize - 1);
			float pPoint = perlin.SampleNoise(rndX,rndY);
			// The shifted noise multiplies brightness, so stars in high-noise areas come out
			// brighter.
			pPoint += 0.5f;
			float greyVal = rnd.NextRange(minBrightness,1f) * pPoint;//get grey
			// Red and blue each land between the grey value and grey plus colorVariance, while
			// green stays at grey.
			float thisR = rnd.NextRange(greyVal,greyVal+colorVariance);//varianceCheck
			float thisB = rnd.NextRange(greyVal,greyVal+colorVariance);//varianceCheck
			Color c = new Color(thisR,greyVal,thisB);
			// The plus reaches two pixels right and up, so this bound keeps it in range. Bright
			// stars nearer the edge fall back to one pixel.
			if(greyVal > LargeBrightnessThreshold && rndY < texSize - 2 && rndX < texSize - 2)
			{//draw a (+) to brighten star area
				//middle row
				cArray[(rndY + 1) * tex.width + rndX] = c;
				cArray[(rndY + 1) * tex.width + (rndX + 1)] = c;
				cArray[(rndY + 1) * tex.width + (rndX + 2)] = c;
				//lower pixel
				cArray[(rndY) * tex.width + (rndX + 1)] = c;
				//upper pixel
				cArray[(rndY + 2) * tex.width + (rndX + 1)] = c;
			}
			else
			cArray[rndY * tex.width + rndX] = c;
		}
		// Pixels only reach the texture once Apply is called after SetPixels.
		tex.SetPixels(cArray);
		tex.Apply();
	}
	void SetPerlinTexture()
	{
		Texture2D tex = new Texture2D(texSize,texSize);
		Color[] cArray = new Color[tex.width * tex.height];
		GetComponent<Renderer>().material.mainTexture = tex;
		for(int i =0; i < tex.height; i++)
		{
			for(int j=0; j < tex.width; j++)
			{
				float pPoint = perlin.SampleNoise(j,i);
				pPoint += 0.5f;
				cArray[i * tex.width + j] = new Color(pPoint,pPoint,pPoint);
			}
		}
		tex.SetPixels(cArray);
		tex.Apply();
	}
	void BucketFill(Color[] cArray, Color c)
	{
		// Sets every entry, giving the stars a uniform background.
		for(int i=0; i<cArray.Length; i++)
		{
			cArray[i] = c;
		}
	}
}
