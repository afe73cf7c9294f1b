// Stand-in for the engine's WindZone: the wind strength setting, kept and read back.
namespace UnityEngine
{
    public sealed class WindZone : Component
    {
        public float windMain { get; set; } = 1f;
    }
}
