// Stand-in for the engine's ParticleSystem and the legacy ParticleEmitter: settings kept, no particles simulated.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        internal bool playing;

        public Color startColor { get; set; } = Color.white;

        // Also plays the particle systems on child objects.
        public void Play()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
                ps.playing = true;
        }

        public void Stop()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
                ps.playing = false;
        }
    }

    public class ParticleEmitter : Component
    {
        public Vector3 worldVelocity { get; set; }
        public Vector3 rndVelocity { get; set; }
        public float minSize { get; set; } = 0.1f;
        public float maxSize { get; set; } = 0.1f;
        public float minEnergy { get; set; } = 3f;
        public float maxEnergy { get; set; } = 3f;
        public float maxEmission { get; set; } = 50f;
    }
}
