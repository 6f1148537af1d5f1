// Stands in for the Unity engine: Screen, a fixed landscape display that shows nothing.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width
        {
            get { return 1136; }
        }

        public static int height
        {
            get { return 640; }
        }

        public static bool autorotateToLandscapeLeft { get; set; }

        public static bool autorotateToLandscapeRight { get; set; }

        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
