// Stand-in for Unity's UnityEngine.Time, advanced by the host's frames only, never by the wall clock (the real engine is not available here).
namespace UnityEngine
{
    public static class Time
    {
        private static double _unscaled;

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static int frameCount { get; private set; }

        public static float time
        {
            get { return (float)Scaled; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)_unscaled; }
        }

        public static float timeScale { get; set; } = 1;

        internal static double Scaled { get; private set; }

        internal static void Advance(float delta)
        {
            frameCount++;
            unscaledDeltaTime = delta;
            // Not capped, whereas Unity clamps deltaTime to Time.maximumDeltaTime.
            deltaTime = delta * timeScale;
            _unscaled += delta;
            Scaled += deltaTime;
        }

        internal static void Reset()
        {
            frameCount = 0;
            unscaledDeltaTime = 0;
            deltaTime = 0;
            _unscaled = 0;
            Scaled = 0;
            timeScale = 1;
        }
    }
}
