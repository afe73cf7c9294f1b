/*
 * Paints a square map texture. Every pixel starts as water, and then each island origin reported
 * by IslandPlacement gets a square block, with each grid cell drawn as islandResolution by
 * islandResolution pixels. BuildMapTexture sets textureWidth and the shared pix buffer that
 * DrawPixel, GetColor and BucketFill use, so those helpers depend on it having started. Pixels
 * painted by two islands turn red, marking overlaps. Start places the finished texture on this
 * object's renderer material.
 */
using UnityEngine;

public class MapTextureGenerator : MonoBehaviour 
{
    /// <summary>
    /// Pixels per grid square along each side.
    /// </summary>
    public int islandResolution = 4;
    [Tooltip("The number of squares of one side of the map")]
    public int mapSize = 20;
    /// <summary>
    /// Grid coordinates shown at the texture's first column and row; the map covers startX through
    /// startX + mapSize - 1.
    /// </summary>
    public int startX = -10;
    public int startY = -10;
    public int boarderWidth = 3;
    public Color islandColor = Color.green;
    public Color waterColor = Color.blue;

    private int textureWidth;  //The number of pixles in one side of the square map
    private Color[] pix;

    // Use this for initialization
    void Start () 
    {
        GetComponent<Renderer>().material.mainTexture = BuildMapTexture();
    }

    Texture2D BuildMapTexture()
    {
        // With the defaults, 4 x 20 gives an 80-pixel square.
        textureWidth = islandResolution * mapSize;
        Texture2D myTexture = new Texture2D(textureWidth, textureWidth);

        pix = new Color[myTexture.width * myTexture.height];

        BucketFill(waterColor);

        for(int h=0; h<mapSize; h++)
        {
            for(int w=0; w<mapSize; w++)
            {
                // This location is the origin of an island and should start the draw process
                if(IslandPlacement.instance.IsIslandSpawnOrigin(w+startX, h+startY))
                {
                    // Get the size of the island in grid locations
                    var constraints = IslandPlacement.instance.GetConstraintsForGridLoc(new GridPosition(w+startX, h+startY));
                    DrawIsland(w, h, constraints.size);
                }
            }
        }

        myTexture.SetPixels (pix);
        myTexture.Apply ();


        return myTexture;
    }

    // x and y a scaled already
    void DrawPixel(int x, int y, Color c)
    {
        // Row-major index: at width 80, pixel (3,2) is 2 * 80 + 3 = 163. The x check drops pixels
        // past the right edge instead of wrapping them into the next row.
        int location = y * textureWidth + x;
        if (x < textureWidth && location < pix.Length)
        {
            pix[location] = c;
        }
        
    }

    Color GetColor(int x, int y)
    {
        int location = y * textureWidth + x;
        // Indices past the end of the buffer read as black.
        if (location < pix.Length)
        {
            return pix[location];
        }
        return Color.black;
    }

    void DrawIsland(int x, int y, int size)
    {
        // A size-2 island at resolution 4 covers 8 by 8 pixels, extending right and up from its
        // origin; pixels beyond the texture are dropped by DrawPixel.
        x *= islandResolution;
        y *= islandResolution;
        for(int x1=0; x1<islandResolution*size; x1++)
        {
            for (int y1 = 0; y1 < islandResolution*size; y1++)
            {
                int xc = x + x1;
                int yc = y + y1;
                // A second island over a pixel turns it red, and a third turns it back to
                // islandColor, since red no longer matches.
                if (GetColor(xc, yc) == islandColor)
                {
                    DrawPixel(xc, yc, Color.red);
                }
                else
                {
                    DrawPixel(xc, yc, islandColor);
                }
            }
        }
    }

    void BucketFill(Color c)
    {
        for (int x=0; x<textureWidth; x++)
        {
            for (int y = 0; y < textureWidth; y++)
            {
                DrawPixel(x, y, c);
            }
        }
    }


    Texture2D SetTexture(int width, int height)
    {
        //Make a width x height instance of type Texture2D
        Texture2D myTexture = new Texture2D(width, height);

        //Create a 1D color array object with one entry per pixel
        //Be clear about widths versus heights
        Color[] pix = new Color[myTexture.width * myTexture.height];

        //Interate over the the array pix assigning a color
        for (int intY = 0; intY < myTexture.height; intY++)
        {
            for (int intX = 0; intX < myTexture.width; intX++)
            {
                pix[intY * myTexture.width + intX] = new Color(((float)intX / myTexture.width), 0, ((float)intY / myTexture.height));
            }
        }

        //Apply what was programactically painted in the pix color array
        myTexture.SetPixels(pix);
        myTexture.Apply();


        //Send back to the calling method the instance of type
        //Texture2D
        return myTexture;
    }


}
