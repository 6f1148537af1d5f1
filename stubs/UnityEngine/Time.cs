// Stands in for the Unity engine: Time, a frame clock that EngineHost.Frame advances.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        internal static float sFrameDelta = 1f / 30f;
        internal static float sTime;
        internal static float sLevelLoadTime;
        internal static int sFrameCount;
        internal static Stopwatch sRealClock = Stopwatch.StartNew();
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

        // Wall time, as in the engine: the code times network waits by it, which must not end
        // early when frames run faster than real time.
        public static float realtimeSinceStartup
        {
            get { return (float)sRealClock.Elapsed.TotalSeconds; }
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
