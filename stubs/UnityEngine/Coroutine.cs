// Stands in for the Unity engine: a running coroutine (EngineHost steps it each frame).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour mOwner;
        internal IEnumerator mRoutine;
        internal string mMethodName;
        // Nested IEnumerators yielded by the routine run on top of it.
        internal Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal object mWait;
        internal int mWaitFrame;
        internal int mWaitPass;
        internal float mResumeTime;
        internal bool mDone;
        internal List<Coroutine> mWaiters = new List<Coroutine>();

        internal Coroutine()
        {
        }
    }
}
