using UnityEngine;

[System.Serializable]
public class IslandGenGradientMask
{
    //center is central point of circle, radius is radius of circle, min is minimum value, max is max value
    //so the matrix is multiplied by max at the center, and min at the radius (so all else is linearly smoothened scaled inbetwen)
    public Vector2 center;
    public float radius;
    public float min;
    public float max;
    public float gridSize;
    //edge determines if the gradient towards 0 will occur from the radius to the grid border (essentially ignoring min), and edgeRadius determines the spread
    public bool edge;
    public float edgeRadius;
        
    public IslandGenGradientMask()
    {
    }
        
    public IslandGenGradientMask(Vector2 newCenter, float newRadius, float newMin, float newMax, float newGridSize, bool newEdge, float newEdgeRadius)
    {
        center = newCenter;
        radius = newRadius;
        min = newMin;
        max = newMax;
        gridSize = newGridSize;
        edge = newEdge;
        edgeRadius = newEdgeRadius;
    }

    public void Apply(float[,] grid)
    {
        if (edge)
            ApplyEdge(grid, edgeRadius);
        else
        {
            float d;
            for (int y = 0; y < gridSize; y++)
            {
                for (int x = 0; x < gridSize; x++)
                {
                    d = Vector2.Distance(new Vector2(x, y), new Vector2(center.x, center.y));
                    if (d <= radius)
                    {
                        // At d=0 the factor is max, and at d=radius it is min. For example,
                        // d=radius/2, min 0 and max 1 give 0.5.
                        float maskVal = ((radius - d)/radius) * (max - min) + (min);
                        grid[x, y] = grid[x, y] * maskVal;
                    }
                    else
                    {
                        grid[x, y] = 0;
                    }
                }
            }
        }        
    }

    /// <summary>
    /// Leaves the inside of the radius untouched and fades to zero over r2 cells outward. Past
    /// radius+r2 the factor turns negative.
    /// </summary>
    public void ApplyEdge(float[,] grid, float r2)
    {
        for (int y = 0; y < gridSize; y++)
        {
            for (int x = 0; x < gridSize; x++)
            {
                float mydist = Vector2.Distance(new Vector2(x, y), new Vector2(center.x, center.y));
                if(mydist >= radius)
                    grid[x, y] = grid[x, y] * (r2 - (mydist - radius)) / r2;
            }
        }
    }
}
