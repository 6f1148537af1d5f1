// Stands in for the Unity engine: Time, a frame clock that EngineHost.Frame advances.
namespace UnityEngine
{
    public static class Time
    {
        internal static float sFrameDelta = 1f / 30f;
        internal const float kFixedStep = 0.02f;
        internal static float sTime;
        internal static float sFixedTime;
        internal static float sUnscaledTime;
        internal static float sLevelLoadTime;
        internal static int sFrameCount;
        static float sTimeScale = 1f;

        public static float time
        {
            get { return sTime; }
        }

        public static float deltaTime
        {
            get { return sFrameDelta * sTimeScale; }
        }

        public static float unscaledDeltaTime
        {
            get { return sFrameDelta; }
        }

        // The frame clock, unscaled; it stands in for wall time so runs repeat exactly.
        public static float realtimeSinceStartup
        {
            get { return sUnscaledTime; }
        }

        public static int frameCount
        {
            get { return sFrameCount; }
        }

        public static float timeScale
        {
            get { return sTimeScale; }
            set { sTimeScale = value; }
        }

        // The time of the latest fixed step (EngineHost.Frame runs one FixedUpdate a step).
        public static float fixedTime
        {
            get { return sFixedTime; }
        }

        public static float timeSinceLevelLoad
        {
            get { return sTime - sLevelLoadTime; }
        }
    }
}
