// Stands in for the Unity engine: a background operation a coroutine can wait on.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool mDone;
        internal float mProgress;
        bool mAllowSceneActivation = true;

        internal AsyncOperation()
        {
        }

        public bool isDone
        {
            get { return mDone; }
        }

        public float progress
        {
            get { return mProgress; }
        }

        public bool allowSceneActivation
        {
            get { return mAllowSceneActivation; }
            set { mAllowSceneActivation = value; }
        }

        internal void Complete()
        {
            mProgress = 1f;
            mDone = true;
        }
    }
}
