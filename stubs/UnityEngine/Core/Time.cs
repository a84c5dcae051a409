// Stands in for UnityEngine.Time: simulated, advanced only by Engine.Tick (no wall clock).
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;

        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        // Frames are a fixed step, so the smoothed delta equals the scaled step.
        public static float smoothDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale
        {
            get { return scale; }
            set { if (value < 0f) Debug.LogError("Time.timeScale is out of range."); else scale = value; }
        }
    }
}
