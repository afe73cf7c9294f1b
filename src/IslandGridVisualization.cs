/*
 * Builds a grid of cubes around the origin at Start and colours the cells from IslandPlacement
 * queries. The origin is white, and island spawn origins are green, with larger islands drawn
 * darker as a 2×2 block. Blue is added to cells close to islands. Cubes are only created when a
 * cell first gets painted.
 */
using UnityEngine;

public class IslandGridVisualization : MonoBehaviour
{
    public GameObject prefab;
    private GameObject[,] cubes;

    public float squareSize = 1.1f;
    public int length = 10;

	// Use this for initialization
	void Start ()
	{
	    // Coordinates -length..length-1 map to indices 0..2*length-1; with length 10, x = -10 maps
	    // to index 0.
	    cubes = new GameObject[length*2, length*2];
	    IslandPlacement islandPlacement = GetComponent<IslandPlacement>();
	    for (int xx = -length; xx < length; xx++)
	    {
	        for (int yy = -length; yy < length; yy++)
	        {
                if (xx == 0 && yy == 0)
                {
                    PaintCube(0, 0, new Color(1f, 1f, 1f));
                    continue;
                }
                if (islandPlacement.IsIslandSpawnOrigin(xx,yy))
                {
                    IslandSpawnConstraints islandConstraint = islandPlacement.GetConstraintsForGridLoc(new GridPosition(xx,yy));
                    if (islandConstraint.size == 1)
                    {
                        PaintCube(xx, yy, new Color(0f,1f,0f));
                    }
                    else
                    {
                        // With d = 1, this paints x..x+1 by y..y+1, a 2×2 block.
                        PaintCubes(xx, yy, 1, new Color(0f,.6f,0f));
                    }

                    
                }
	            // A distance of 1 adds full blue and a distance of 2 adds 0.7 blue, on top of any
	            // green already there.
	            int nearestEdge = islandPlacement.NearestIslandDistanceWithinRange(xx, yy, 1);
                if (nearestEdge == 1)
                {
                    ShadeCube(xx, yy, new Color(0f,0f,1f));
                }
                if (nearestEdge == 2)
                {
                    ShadeCube(xx, yy, new Color(0f, 0f, .7f));
                }

	        }
	    }
	}

    GameObject CubeAt(int x, int y)
    {
        // Coordinates at or past length return null, which the paint methods skip; this covers the
        // +1 reach of PaintCubes at the top edge.
        if (x >= length || y >= length)
        {
            return null;
        }
        if (cubes[x+length, y+length])
        {
            return cubes[x+length, y+length];
        }
        cubes[x+length, y+length] = Instantiate(prefab, new Vector3(x*squareSize, 0, y*squareSize), Quaternion.identity) as GameObject;
        return cubes[x+length, y+length];
    }

    void PaintCube(int x, int y, Color c)
    {
        GameObject cube = CubeAt(x, y);
        if (cube)
        {
            cube.GetComponent<Renderer>().material.color = c;
        }
    }

    void PaintCubes(int x, int y, int d, Color c)
    {
        for (int xx = x; xx <= x + d; xx++)
        {
            for (int yy = y; yy <= y + d; yy++)
            {
                print("Painting cube " + xx + "," + yy);
                PaintCube(xx,yy, c);
            }
        }
    }

    void ShadeCube(int x, int y, Color c)
    {
        GameObject cube = CubeAt(x, y);
        if (cube)
        {
            // Adds to the current colour instead of replacing it, so shading mixes with any
            // earlier paint.
            cube.GetComponent<Renderer>().material.color = cube.GetComponent<Renderer>().material.color + c;
        }
    }
}
