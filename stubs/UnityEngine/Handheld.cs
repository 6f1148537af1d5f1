// Stands in for the Unity engine: Handheld; there is no display, so a movie plays as ended at once.
namespace UnityEngine
{
    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            return true;
        }
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput
    }

    public enum FullScreenMovieScalingMode
    {
        AspectFit
    }
}
