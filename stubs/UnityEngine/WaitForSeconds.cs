// Stands in for the Unity engine: a coroutine wait for a span of scaled time.
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }
}
