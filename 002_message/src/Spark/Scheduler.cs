using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spark
{
    /// <summary>
    /// Runs callbacks on the main thread, once per frame, from a behaviour on a host object of its
    /// own that is kept across scene loads.
    /// </summary>
    public static class Scheduler
    {
        private static readonly object mLock = new object();
        private static List<Action> mUpdates = new List<Action>();
        private static List<Action> mTimeouts = new List<Action>();
        private static SchedulerBehaviour mBehaviour;

        /// <summary>
        /// Calls callback every frame until it is removed. A callback is registered once however
        /// often it is added.
        /// </summary>
        public static void Update(Action callback)
        {
            lock (mLock)
            {
                if (!mUpdates.Contains(callback))
                {
                    mUpdates.Add(callback);
                }
            }
            EnsureBehaviour();
        }

        /// <summary>
        /// Calls callback once, on the next frame.
        /// </summary>
        public static void Timeout(Action callback)
        {
            lock (mLock)
            {
                mTimeouts.Add(callback);
            }
            EnsureBehaviour();
        }

        /// <summary>
        /// Removes callback from the per-frame and pending one-off callbacks; false if it was in
        /// neither.
        /// </summary>
        public static bool Remove(Action callback)
        {
            lock (mLock)
            {
                bool removed = mUpdates.Remove(callback);
                return mTimeouts.RemoveAll(a => a == callback) > 0 || removed;
            }
        }

        private static void EnsureBehaviour()
        {
            // The finalizer thread may remove callbacks, but only the main thread adds, so only it
            // creates the host.
            if (mBehaviour == null)
            {
                GameObject host = new GameObject("_SparkScheduler");
                GameObject.DontDestroyOnLoad(host);
                mBehaviour = host.AddComponent<SchedulerBehaviour>();
            }
        }

        private static void Tick()
        {
            Action[] updates;
            List<Action> timeouts;
            lock (mLock)
            {
                updates = mUpdates.ToArray();
                timeouts = mTimeouts;
                mTimeouts = new List<Action>();
            }
            for (int i = 0; i < updates.Length; ++i)
            {
                Run(updates[i]);
            }
            for (int i = 0; i < timeouts.Count; ++i)
            {
                Run(timeouts[i]);
            }
        }

        private static void Run(Action callback)
        {
            try
            {
                callback();
            }
            catch (Exception err)
            {
                Debug.LogError("Scheduler callback exception : " + err);
            }
        }

        private class SchedulerBehaviour : MonoBehaviour
        {
            void Update()
            {
                Tick();
            }
        }
    }
}
