// Replaces the GoKitLite tween plug-in (Prime31): tweens of a transform's local position and custom actions, advanced each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31.GoKitLite
{
    /// <summary>
    /// The one instance lives on a kept GameObject of its own, created on first use; its Update advances
    /// every running tween by Time.deltaTime. A tween made by next waits until the one before it ends.
    /// </summary>
    public class GoKitLite : MonoBehaviour
    {
        public enum TweenType
        {
            position,
            action
        }

        /// <summary>
        /// CopyDestinationAndInvertPreviousSource starts each new run of a position tween at the previous
        /// destination and ends it at the previous source negated, so an offset shakes about the origin;
        /// a custom action runs back and forth as with PingPong.
        /// </summary>
        public enum LoopType
        {
            None,
            RestartFromBeginning,
            PingPong,
            CopyDestinationAndInvertPreviousSource
        }

        public class Tween
        {
            internal int mId;
            internal Transform mTransform;
            internal bool mHasTransform;
            internal TweenType mType;
            internal float mDuration;
            internal float mElapsed;
            internal Action<Transform, float> mAction;
            internal Func<float, float, float> mEaseFunction = GoKitLiteEasing.Linear.EaseNone;
            internal Action<Transform> mCompletionHandler;
            internal LoopType mLoopType = LoopType.None;
            internal int mLoops;
            internal float mDelayBetweenLoops;
            internal Tween mNext;
            internal Vector3 mStart;
            internal Vector3 mTarget;
            internal bool mStartIsSet;
            internal bool mIsRelative;
            internal bool mStarted;
            internal bool mReversed;
            internal bool mPaused;

            public int getId()
            {
                return mId;
            }

            public Tween setDelay(float delay)
            {
                mElapsed = -delay;
                return this;
            }

            public Tween setEaseFunction(Func<float, float, float> easeFunction)
            {
                mEaseFunction = easeFunction ?? GoKitLiteEasing.Linear.EaseNone;
                return this;
            }

            public Tween setCompletionHandler(Action<Transform> completionHandler)
            {
                mCompletionHandler = completionHandler;
                return this;
            }

            /// <summary>
            /// loops is the number of runs after the first; a negative number repeats for ever.
            /// </summary>
            public Tween setLoopType(LoopType loopType, int loops, float delayBetweenLoops = 0f)
            {
                mLoopType = loopType;
                mLoops = loops;
                mDelayBetweenLoops = delayBetweenLoops;
                return this;
            }

            public Tween next(float duration, Action<Transform, float> action)
            {
                Tween tween = instance.makeTween(mTransform, TweenType.action, duration);
                tween.mAction = action;
                mNext = tween;
                return tween;
            }

            public Tween next(TweenType tweenType, float duration, Vector3 target, bool isRelative = false)
            {
                Tween tween = instance.makeTween(mTransform, tweenType, duration);
                tween.mTarget = target;
                tween.mIsRelative = isRelative;
                mNext = tween;
                return tween;
            }

            /// <summary>
            /// Returns true when the last run has ended.
            /// </summary>
            internal bool tick(float deltaTime)
            {
                if (mPaused)
                {
                    return false;
                }
                mElapsed += deltaTime;
                if (mElapsed < 0f)
                {
                    return false;
                }
                if (!mStarted)
                {
                    begin();
                }
                apply(Math.Min(mElapsed, mDuration));
                if (mElapsed < mDuration)
                {
                    return false;
                }
                if (mLoopType == LoopType.None || mLoops == 0)
                {
                    return true;
                }
                if (mLoops > 0)
                {
                    mLoops--;
                }
                startNextRun();
                mElapsed = mElapsed - mDuration - mDelayBetweenLoops;
                return false;
            }

            internal void finish()
            {
                if (!mStarted)
                {
                    begin();
                }
                apply(mDuration);
            }

            private void begin()
            {
                mStarted = true;
                if (mType == TweenType.position && !mStartIsSet)
                {
                    mStart = mTransform.localPosition;
                    if (mIsRelative)
                    {
                        mTarget += mStart;
                    }
                }
            }

            private void apply(float time)
            {
                float fraction = mDuration > 0f ? mEaseFunction(time, mDuration) : 1f;
                if (mType == TweenType.position)
                {
                    mTransform.localPosition = Vector3.LerpUnclamped(mStart, mTarget, fraction);
                }
                else if (mAction != null)
                {
                    mAction(mTransform, mReversed ? 1f - fraction : fraction);
                }
            }

            private void startNextRun()
            {
                if (mType == TweenType.position)
                {
                    if (mLoopType == LoopType.PingPong)
                    {
                        Vector3 start = mStart;
                        mStart = mTarget;
                        mTarget = start;
                    }
                    else if (mLoopType == LoopType.CopyDestinationAndInvertPreviousSource)
                    {
                        Vector3 start = mStart;
                        mStart = mTarget;
                        mTarget = -start;
                    }
                }
                else if (mLoopType != LoopType.RestartFromBeginning)
                {
                    mReversed = !mReversed;
                }
            }
        }

        private static GoKitLite mInstance;

        private List<Tween> mTweens = new List<Tween>();
        private int mLastId;

        public static GoKitLite instance
        {
            get
            {
                if (mInstance == null)
                {
                    GameObject go = new GameObject("GoKitLite");
                    DontDestroyOnLoad(go);
                    mInstance = go.AddComponent<GoKitLite>();
                }
                return mInstance;
            }
        }

        private Tween makeTween(Transform trans, TweenType tweenType, float duration)
        {
            Tween tween = new Tween();
            tween.mId = ++mLastId;
            tween.mTransform = trans;
            tween.mHasTransform = !ReferenceEquals(trans, null);
            tween.mType = tweenType;
            tween.mDuration = duration;
            return tween;
        }

        private Tween addTween(Tween tween)
        {
            mTweens.Add(tween);
            return tween;
        }

        public Tween customAction(Transform trans, float duration, Action<Transform, float> action, float delay = 0f, Func<float, float, float> easeFunction = null)
        {
            Tween tween = makeTween(trans, TweenType.action, duration);
            tween.mAction = action;
            tween.setDelay(delay).setEaseFunction(easeFunction);
            return addTween(tween);
        }

        public Tween localPositionTo(Transform trans, float duration, Vector3 target)
        {
            Tween tween = makeTween(trans, TweenType.position, duration);
            tween.mTarget = target;
            return addTween(tween);
        }

        /// <summary>
        /// Moves from the given position to where the transform is now.
        /// </summary>
        public Tween localPositionFrom(Transform trans, float duration, Vector3 from)
        {
            Tween tween = makeTween(trans, TweenType.position, duration);
            tween.mStart = from;
            tween.mTarget = trans.localPosition;
            tween.mStartIsSet = true;
            return addTween(tween);
        }

        /// <summary>
        /// Finds a running tween, or one waiting in the chain behind a running tween.
        /// </summary>
        public Tween getActiveTween(int id)
        {
            Tween previous;
            return findTween(id, out previous);
        }

        public bool isTweenActive(int id)
        {
            return getActiveTween(id) != null;
        }

        public void setTweenPauseState(int id, bool paused)
        {
            Tween tween = getActiveTween(id);
            if (tween != null)
            {
                tween.mPaused = paused;
            }
        }

        /// <summary>
        /// Stops the tween and the tweens chained after it. With bringToCompletion each of them is set to
        /// its end state and its completion handler is called, in chain order.
        /// </summary>
        public bool stopTween(int id, bool bringToCompletion)
        {
            Tween previous;
            Tween tween = findTween(id, out previous);
            if (tween == null)
            {
                return false;
            }
            if (previous != null)
            {
                previous.mNext = null;
            }
            else
            {
                mTweens.Remove(tween);
            }
            if (bringToCompletion)
            {
                for (Tween t = tween; t != null; t = t.mNext)
                {
                    if (t.mHasTransform && t.mTransform == null)
                    {
                        break;
                    }
                    t.finish();
                    if (t.mCompletionHandler != null)
                    {
                        t.mCompletionHandler(t.mTransform);
                    }
                }
            }
            return true;
        }

        private Tween findTween(int id, out Tween previous)
        {
            for (int i = 0; i < mTweens.Count; i++)
            {
                previous = null;
                for (Tween t = mTweens[i]; t != null; t = t.mNext)
                {
                    if (t.mId == id)
                    {
                        return t;
                    }
                    previous = t;
                }
            }
            previous = null;
            return null;
        }

        void Update()
        {
            float deltaTime = Time.deltaTime;
            Tween[] tweens = mTweens.ToArray();
            for (int i = 0; i < tweens.Length; i++)
            {
                Tween tween = tweens[i];
                if (!mTweens.Contains(tween))
                {
                    continue;
                }
                if (tween.mHasTransform && tween.mTransform == null)
                {
                    mTweens.Remove(tween);
                    continue;
                }
                if (!tween.tick(deltaTime))
                {
                    continue;
                }
                mTweens.Remove(tween);
                if (tween.mCompletionHandler != null)
                {
                    tween.mCompletionHandler(tween.mTransform);
                }
                if (tween.mNext != null)
                {
                    mTweens.Add(tween.mNext);
                }
            }
        }
    }
}
