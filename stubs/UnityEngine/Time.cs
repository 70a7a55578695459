// Stand-in for Unity's UnityEngine.Time, advanced by the host's frames only, never by the wall clock (the real engine is not available here).
namespace UnityEngine
{
    public static class Time
    {
        private static double _unscaled;
        private static float _timeScale = 1;

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static int frameCount { get; private set; }

        public static float time
        {
            get { return (float)Scaled; }
        }

        public static float unscaledTime
        {
            get { return (float)_unscaled; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)_unscaled; }
        }

        public static float timeScale
        {
            get { return _timeScale; }
            set { _timeScale = value < 0 ? 0 : value; }
        }

        internal static double Scaled { get; private set; }

        internal static void Advance(float delta)
        {
            frameCount++;
            unscaledDeltaTime = delta;
            deltaTime = delta * _timeScale;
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
            _timeScale = 1;
        }
    }
}
