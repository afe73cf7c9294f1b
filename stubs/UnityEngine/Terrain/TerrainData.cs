// Stand-in for the engine's TerrainData: a real heightmap (normalized heights, [y, x] indexing), alphamaps and detail layers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class TerrainData : Object
    {
        Vector3 terrainSize = new Vector3(1000f, 600f, 1000f);
        int heightRes = 33;
        float[,] heights = new float[33, 33];
        int alphaRes = 512;
        float[,,] alphamaps = new float[512, 512, 1];
        SplatPrototype[] splats = new SplatPrototype[0];
        DetailPrototype[] details = new DetailPrototype[0];
        int detailRes = 1024;
        readonly Dictionary<int, int[,]> detailLayers = new Dictionary<int, int[,]>();

        public TerrainData()
        {
            ResetAlphamaps();
        }

        // World size: x and z span the whole heightmap, y is the height that a sample of 1 stands for.
        public Vector3 size
        {
            get { return terrainSize; }
            set { terrainSize = value; }
        }

        // Samples along each side, one of 2^n + 1 from 33 to 4097; a new resolution starts flat.
        public int heightmapResolution
        {
            get { return heightRes; }
            set
            {
                heightRes = ClosestPowerOfTwo(Mathf.Clamp(value, 33, 4097) - 1) + 1;
                heights = new float[heightRes, heightRes];
            }
        }

        // A block of normalized heights, indexed [y, x] from (xBase, yBase).
        public float[,] GetHeights(int xBase, int yBase, int width, int height)
        {
            if (xBase < 0 || yBase < 0 || width < 0 || height < 0 || xBase + width > heightRes || yBase + height > heightRes)
                throw new ArgumentException("Trying to access out-of-bounds terrain height information.");
            float[,] result = new float[height, width];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                    result[y, x] = heights[yBase + y, xBase + x];
            }
            return result;
        }

        // Writes a block indexed [y, x] at (xBase, yBase), each value clamped to 0..1.
        public void SetHeights(int xBase, int yBase, float[,] values)
        {
            if (values == null)
                throw new NullReferenceException();
            int height = values.GetLength(0);
            int width = values.GetLength(1);
            if (xBase < 0 || yBase < 0 || xBase + width > heightRes || yBase + height > heightRes)
                throw new ArgumentException("X or Y base out of bounds. Setting up to " + (xBase + width) + "x" + (yBase + height) + " while map size is " + heightRes + "x" + heightRes);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                    heights[yBase + y, xBase + x] = Mathf.Clamp01(values[y, x]);
            }
        }

        // The height in world units at normalized position (x, y) in 0..1 across the terrain,
        // bilinear between the four surrounding samples.
        public float GetInterpolatedHeight(float x, float y)
        {
            float fx = Mathf.Clamp01(x) * (heightRes - 1);
            float fy = Mathf.Clamp01(y) * (heightRes - 1);
            int x0 = Math.Min((int)fx, heightRes - 2);
            int y0 = Math.Min((int)fy, heightRes - 2);
            float tx = fx - x0;
            float ty = fy - y0;
            float bottom = heights[y0, x0] + (heights[y0, x0 + 1] - heights[y0, x0]) * tx;
            float top = heights[y0 + 1, x0] + (heights[y0 + 1, x0 + 1] - heights[y0 + 1, x0]) * tx;
            return (bottom + (top - bottom) * ty) * terrainSize.y;
        }

        // A power of two from 16 to 2048; a new resolution starts with all weight on the first layer.
        public int alphamapResolution
        {
            get { return alphaRes; }
            set
            {
                alphaRes = ClosestPowerOfTwo(Mathf.Clamp(value, 16, 2048));
                ResetAlphamaps();
            }
        }

        public int alphamapWidth
        {
            get { return alphaRes; }
        }

        public int alphamapHeight
        {
            get { return alphaRes; }
        }

        // One layer per splat prototype (at least one).
        public int alphamapLayers
        {
            get { return alphamaps.GetLength(2); }
        }

        // Writes weights indexed [y, x, layer] at (x, y); the layer count must match.
        public void SetAlphamaps(int x, int y, float[,,] map)
        {
            if (map == null)
                throw new NullReferenceException();
            int height = map.GetLength(0);
            int width = map.GetLength(1);
            if (map.GetLength(2) != alphamapLayers)
                throw new ArgumentException("Float array size wrong (layers should be " + alphamapLayers + ")");
            if (x < 0 || y < 0 || x + width > alphaRes || y + height > alphaRes)
                throw new ArgumentException("Trying to access out-of-bounds terrain alphamap information.");
            for (int j = 0; j < height; j++)
            {
                for (int i = 0; i < width; i++)
                {
                    for (int l = 0; l < map.GetLength(2); l++)
                        alphamaps[y + j, x + i, l] = map[j, i, l];
                }
            }
        }

        // Setting the prototypes sets the layer count and starts the alphamaps over.
        public SplatPrototype[] splatPrototypes
        {
            get { return (SplatPrototype[])splats.Clone(); }
            set
            {
                splats = value != null ? (SplatPrototype[])value.Clone() : new SplatPrototype[0];
                ResetAlphamaps();
            }
        }

        void ResetAlphamaps()
        {
            alphamaps = new float[alphaRes, alphaRes, Math.Max(1, splats.Length)];
            for (int y = 0; y < alphaRes; y++)
            {
                for (int x = 0; x < alphaRes; x++)
                    alphamaps[y, x, 0] = 1f;
            }
        }

        public DetailPrototype[] detailPrototypes
        {
            get { return (DetailPrototype[])details.Clone(); }
            set
            {
                details = value != null ? (DetailPrototype[])value.Clone() : new DetailPrototype[0];
                foreach (int layer in new List<int>(detailLayers.Keys))
                {
                    if (layer >= details.Length)
                        detailLayers.Remove(layer);
                }
            }
        }

        public void RefreshPrototypes()
        {
        }

        // Detail cells along each side.
        public int detailResolution
        {
            get { return detailRes; }
        }

        // Resolution 0..4048 (the per-patch count only groups cells for drawing); all detail layers start empty.
        public void SetDetailResolution(int detailResolution, int resolutionPerPatch)
        {
            detailRes = Mathf.Clamp(detailResolution, 0, 4048);
            detailLayers.Clear();
        }

        // Writes detail counts indexed [y, x] at (xBase, yBase) into a layer of a detail prototype.
        public void SetDetailLayer(int xBase, int yBase, int layer, int[,] values)
        {
            if (layer < 0 || layer >= details.Length)
                throw new ArgumentException("Invalid detail layer index " + layer);
            int height = values.GetLength(0);
            int width = values.GetLength(1);
            int[,] cells;
            if (!detailLayers.TryGetValue(layer, out cells))
            {
                cells = new int[detailRes, detailRes];
                detailLayers[layer] = cells;
            }
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int cx = xBase + x;
                    int cy = yBase + y;
                    if (cx >= 0 && cy >= 0 && cx < detailRes && cy < detailRes)
                        cells[cy, cx] = Mathf.Clamp(values[y, x], 0, 255);
                }
            }
        }

        static int ClosestPowerOfTwo(int value)
        {
            int p = 1;
            while (p * 2 <= value)
                p *= 2;
            return value - p < p * 2 - value ? p : p * 2;
        }
    }

    public sealed class SplatPrototype
    {
        public Texture2D texture { get; set; }
        public Vector2 tileOffset { get; set; }
        public Vector2 tileSize { get; set; } = new Vector2(15f, 15f);
    }

    public enum DetailRenderMode
    {
        GrassBillboard = 0,
        VertexLit = 1,
        Grass = 2
    }

    public sealed class DetailPrototype
    {
        public GameObject prototype { get; set; }
        public Texture2D prototypeTexture { get; set; }
        public float minWidth { get; set; } = 1f;
        public float maxWidth { get; set; } = 2f;
        public float minHeight { get; set; } = 1f;
        public float maxHeight { get; set; } = 2f;
        public float noiseSpread { get; set; } = 0.1f;
        public float bendFactor { get; set; } = 0.1f;
        public Color healthyColor { get; set; } = Color.green;
        public Color dryColor { get; set; } = Color.yellow;
        public DetailRenderMode renderMode { get; set; } = DetailRenderMode.Grass;
        public bool usePrototypeMesh { get; set; }
    }
}
