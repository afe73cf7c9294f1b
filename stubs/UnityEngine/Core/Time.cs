// Stand-in for the engine's Time: frame and fixed-step clocks advanced by EngineLoop.
namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        internal static double fixedNow;
        internal static bool inFixedStep;
        static float frameDelta;

        // Inside FixedUpdate these read the fixed clock, as in the engine.
        public static float time
        {
            get { return (float)(inFixedStep ? fixedNow : now); }
        }

        public static float deltaTime
        {
            get { return inFixedStep ? fixedDeltaTime : frameDelta; }
        }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; private set; }

        internal static void BeginFrame(float unscaledDelta)
        {
            frameCount++;
            frameDelta = unscaledDelta * timeScale;
            now += frameDelta;
        }

        internal static void Reset()
        {
            now = 0;
            fixedNow = 0;
            inFixedStep = false;
            frameDelta = 0f;
            frameCount = 0;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
        }
    }
}
