/*
 * Holds a public two-dimensional float array inside a class.
 */
using UnityEngine;

public class float2DArray
{
    public float[,] array;
}
