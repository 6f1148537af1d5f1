// Stands in for the Unity engine: a background operation a coroutine can wait on.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool mDone;
        internal float mProgress;

        internal AsyncOperation()
        {
        }

        internal void Complete()
        {
            mProgress = 1f;
            mDone = true;
        }
    }
}
