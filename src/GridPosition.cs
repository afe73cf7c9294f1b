using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A cell on a whole-number grid. x runs east (negative is west) and y runs north (negative is
/// south). A value type with value equality, so it serves as a dictionary key.
/// </summary>
[Serializable]
public struct GridPosition : IEquatable<GridPosition>
{
    public int x;
    public int y;

    public GridPosition(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public static GridPosition zero
    {
        get { return new GridPosition(0, 0); }
    }

    /// <summary>
    /// The cell holding the point (x, z) on a grid of squares size wide, flooring so that negative
    /// coordinates fall in negative cells.
    /// </summary>
    public static GridPosition GetGridPosition(float x, float z, float size)
    {
        return new GridPosition(Mathf.FloorToInt(x / size), Mathf.FloorToInt(z / size));
    }

    /// <summary>
    /// Every cell whose distance from center is at most radius.
    /// </summary>
    public static GridPosition[] GetPositionsInCircle(GridPosition center, float radius)
    {
        List<GridPosition> positions = new List<GridPosition>();
        int r = Mathf.FloorToInt(radius);
        for (int yi = center.y - r; yi <= center.y + r; yi++)
        {
            for (int xi = center.x - r; xi <= center.x + r; xi++)
            {
                GridPosition pos = new GridPosition(xi, yi);
                if (pos.Distance(center) <= radius)
                {
                    positions.Add(pos);
                }
            }
        }
        return positions.ToArray();
    }

    /// <summary>
    /// Straight-line distance in cells; (0,0) to (3,4) is 5.
    /// </summary>
    public float Distance(GridPosition other)
    {
        float dx = x - other.x;
        float dy = y - other.y;
        return Mathf.Sqrt(dx * dx + dy * dy);
    }

    /// <summary>
    /// Squared distance in cells, without the square root; (0,0) to (3,4) is 25.
    /// </summary>
    public int SquareDistance(GridPosition other)
    {
        int dx = x - other.x;
        int dy = y - other.y;
        return dx * dx + dy * dy;
    }

    /// <summary>
    /// Step cost to a cell of the surrounding 3x3 block: 0 to itself, 1 straight across, 1.414 diagonally.
    /// </summary>
    public float GetNeighborDistance(GridPosition neighbor)
    {
        bool dx = neighbor.x != x;
        bool dy = neighbor.y != y;
        if (dx && dy)
        {
            return 1.41421356f;
        }
        return (dx || dy) ? 1f : 0f;
    }

    /// <summary>
    /// Cardinal text such as "3E, 5S" for (3, -5).
    /// </summary>
    public string ToStringCardinal()
    {
        string ewIndicator;
        string nsIndicator;
        int NSconvert = 1;
        int EWconvert = 1;
        if (x >= 0)
        {
            ewIndicator = "E";
        }
        else
        {
            ewIndicator = "W";
            EWconvert = -1;
        }
        if (y >= 0)
        {
            nsIndicator = "N";
        }
        else
        {
            nsIndicator = "S";
            NSconvert = -1;
        }
        return x * EWconvert + ewIndicator + ", " + y * NSconvert + nsIndicator;
    }

    public override string ToString()
    {
        return "(" + x + ", " + y + ")";
    }

    public bool Equals(GridPosition other)
    {
        return x == other.x && y == other.y;
    }

    public override bool Equals(object obj)
    {
        return obj is GridPosition && Equals((GridPosition)obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            return (x * 397) ^ y;
        }
    }

    public static bool operator ==(GridPosition a, GridPosition b)
    {
        return a.Equals(b);
    }

    public static bool operator !=(GridPosition a, GridPosition b)
    {
        return !a.Equals(b);
    }
}
