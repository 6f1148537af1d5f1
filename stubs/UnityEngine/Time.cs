// Stands in for the Unity engine: Time, a frame clock that EngineHost.Frame advances.
namespace UnityEngine
{
    public static class Time
    {
        internal static float sFrameDelta = 1f / 30f;
        internal static float sTime;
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

        // One FixedUpdate runs per frame, so the fixed clock is the frame clock.
        public static float fixedTime
        {
            get { return sTime; }
        }

        public static float timeSinceLevelLoad
        {
            get { return sTime - sLevelLoadTime; }
        }
    }
}
