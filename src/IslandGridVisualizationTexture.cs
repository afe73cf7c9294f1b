/*
 * Renders island placement into a texture on this object's material. Each pixel stands for a grid
 * coordinate centred at width/2. A pixel is coloured by its island's prefab through the colour
 * table, green for a prefab not in the table, and blue where there is no island. Flipping button
 * in the inspector renders it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attach to quad to visualze island placement
/// </summary>
public class IslandGridVisualizationTexture : MonoBehaviour
{

    public IslandVisualizationColor[] colors;

    [Serializable]
    public class IslandVisualizationColor
    {
        public GameObject islandGenPrefab;
        public Color color;
    }
    private Dictionary<GameObject, Color> colorDictionary = new Dictionary<GameObject, Color>();
    public int width = 2048;
    public int height = 2048;
    public bool button;
    private bool _lastButtonValue;

    void Start()
    {
        foreach (IslandVisualizationColor c in colors)
        {
            // Dictionary.Add throws if two entries use the same prefab.
            colorDictionary.Add(c.islandGenPrefab, c.color);
        }
        SetTexture(width, height);
    }
    
    private void Update()
    {
        // A change in either direction triggers a refresh.
        if (_lastButtonValue != button)
        {
            Refresh();
            _lastButtonValue = button;
        }
    }

    public void Refresh()
    {
        SetTexture(width,height);
    }

    Color[] pix;
    private void SetTexture(int width, int height)
    {
        Texture2D islandSquares = new Texture2D(width, height);
        pix = new Color[islandSquares.width * islandSquares.height];

        // The width is used for both axes; with 2048, pixel (1024,1024) maps to grid (0,0).
        int offset = width/2;

        GetComponent<Renderer>().material.mainTexture = islandSquares;
        for (int y = 0; y < islandSquares.height; y++)
        {
            for (int x = 0; x < islandSquares.width; x++)
            {
                // The row-major index matches the order that SetPixels expects.
                pix[y*islandSquares.width + x] = ColorPixel(x, y, offset);
            }
        }

        islandSquares.SetPixels(pix);
        islandSquares.Apply();
    }

    Color ColorPixel(int x, int y, int offset)
    {
        GridPosition gridP;
        if (IslandPlacement.instance.DoesContainIsland(x - offset, y - offset, out gridP))
        {
            IslandSpawnConstraints islandSpawnConstraints =
                IslandPlacement.instance.GetConstraintsForGridLoc(gridP);

            Color output;
            if (colorDictionary.TryGetValue(islandSpawnConstraints.islandGenPrefab, out output))
            {
                return output;
            }
            else
            {
                return Color.green;
            }
            
        }
        return Color.blue;
    }
}
