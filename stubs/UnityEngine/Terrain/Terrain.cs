// Stand-in for the engine's Terrain: the component that shows a TerrainData at its transform's position.
namespace UnityEngine
{
    public sealed class Terrain : Behaviour
    {
        public enum MaterialType
        {
            BuiltInStandard = 0,
            BuiltInLegacyDiffuse = 1,
            BuiltInLegacySpecular = 2,
            Custom = 3
        }

        public TerrainData terrainData { get; set; }
        public MaterialType materialType { get; set; } = MaterialType.BuiltInStandard;
        public float detailObjectDensity { get; set; } = 1f;
        public float detailObjectDistance { get; set; } = 80f;
        public bool collectDetailPatches { get; set; } = true;

        // The terrain's height in world units under a world position, measured from the terrain's own
        // height (bilinear between heightmap samples; positions off the terrain take the nearest edge).
        public float SampleHeight(Vector3 worldPosition)
        {
            if ((object)terrainData == null)
                return 0f;
            Vector3 local = worldPosition - transform.position;
            Vector3 size = terrainData.size;
            float nx = size.x != 0f ? local.x / size.x : 0f;
            float nz = size.z != 0f ? local.z / size.z : 0f;
            return terrainData.GetInterpolatedHeight(nx, nz);
        }

        // A new object named "Terrain" holding a Terrain that shows the given data.
        public static GameObject CreateTerrainGameObject(TerrainData assignTerrain)
        {
            GameObject go = new GameObject("Terrain");
            Terrain terrain = go.AddComponent<Terrain>();
            terrain.terrainData = assignTerrain;
            go.AddComponent<TerrainCollider>().terrainData = assignTerrain;
            return go;
        }
    }
}
