// Part of the Unity engine stand-in: frame time (real time passing, scaled by timeScale).
namespace UnityEngine
{
    public static class Time
    {
        static double lastFrameReal = -1;

        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Not smoothed here: it is the last frame's deltaTime, where Unity averages over recent
        /// frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Follows time here; Unity's fixedTime advances in fixedDeltaTime steps.
        /// </summary>
        public static float fixedTime { get { return time; } }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float timeSinceLevelLoad { get { return time; } }
        public static float realtimeSinceStartup { get { return (float)EngineLoop.clock.Elapsed.TotalSeconds; } }
        public static double realtimeSinceStartupAsDouble { get { return EngineLoop.clock.Elapsed.TotalSeconds; } }

        internal static void beginFrame()
        {
            var now = EngineLoop.clock.Elapsed.TotalSeconds;
            var dt = lastFrameReal < 0 ? 1.0 / System.Math.Max(1, EngineLoop.framesPerSecond) : now - lastFrameReal;
            lastFrameReal = now;
            unscaledDeltaTime = (float)System.Math.Min(dt, maximumDeltaTime);
            unscaledTime += unscaledDeltaTime;
            deltaTime = unscaledDeltaTime * timeScale;
            time += deltaTime;
            frameCount++;
        }
    }
}
