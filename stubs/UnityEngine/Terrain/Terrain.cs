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
