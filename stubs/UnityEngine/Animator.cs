// Stands in for the Unity engine: Animator, a state player without a controller; the current state's
// normalised time runs on with Time (a state lasts one second, as no controller gives its length).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal int mNameHash;
        internal float mNormalizedTime;
        internal float mLength;

        public float normalizedTime
        {
            get { return mNormalizedTime; }
        }
    }

    public class Animator : Behaviour
    {
        private const float kStateLength = 1f;

        private int mStateHash;
        private float mNormalizedTime;
        private float mStamp;
        private bool mWasRunning;
        private float mSpeed = 1f;

        public Animator()
        {
            mWasRunning = true;
            mStamp = Time.time;
        }

        public float speed
        {
            get { return mSpeed; }
            set
            {
                Advance();
                mSpeed = value;
            }
        }

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char c in name ?? "")
            {
                hash = hash * 31 + c;
            }
            return hash;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Advance();
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.mNameHash = mStateHash;
            info.mNormalizedTime = mNormalizedTime;
            info.mLength = kStateLength;
            return info;
        }

        // A normalizedTime of negative infinity keeps the time when the state is already current.
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Advance();
            int hash = StringToHash(stateName);
            if (!float.IsNegativeInfinity(normalizedTime))
            {
                mNormalizedTime = normalizedTime;
            }
            else if (hash != mStateHash)
            {
                mNormalizedTime = 0f;
            }
            mStateHash = hash;
        }

        // Steps the state by deltaTime scaled by speed, on top of the clock.
        public void Update(float deltaTime)
        {
            Advance();
            mNormalizedTime += deltaTime * mSpeed / kStateLength;
        }

        // Time counts only while the animator is enabled on an active object, as far as the checks
        // at each use can tell.
        private void Advance()
        {
            float now = Time.time;
            bool running = enabled && gameObject != null && gameObject.activeInHierarchy;
            if (running && mWasRunning)
            {
                mNormalizedTime += (now - mStamp) * mSpeed / kStateLength;
            }
            mWasRunning = running;
            mStamp = now;
        }
    }
}
