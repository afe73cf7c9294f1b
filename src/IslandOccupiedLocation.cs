/*
 * Pairs a transform with a Shape area, both kept private.
 */
using UnityEngine;

public class IslandOccupiedLocation
{
    private Transform transform;
    private Shape area;
}
