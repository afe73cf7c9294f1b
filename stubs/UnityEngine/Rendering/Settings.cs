// Stand-in for the engine's RenderSettings and QualitySettings: scene and quality values that are kept and read back.
namespace UnityEngine
{
    public sealed class RenderSettings : Object
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
        public static float fogDensity { get; set; } = 0.01f;
        public static float reflectionIntensity { get; set; } = 1f;
    }

    public sealed class QualitySettings : Object
    {
        // The highest of six levels (0..5).
        const int level = 5;

        public static int vSyncCount { get; set; } = 1;
        public static float shadowDistance { get; set; } = 150f;
        public static int shadowCascades { get; set; } = 4;

        public static int GetQualityLevel()
        {
            return level;
        }
    }

    public enum ScaleMode
    {
        StretchToFill = 0,
        ScaleAndCrop = 1,
        ScaleToFit = 2
    }
}
