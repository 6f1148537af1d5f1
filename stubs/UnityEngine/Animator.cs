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

        public int nameHash
        {
            get { return mNameHash; }
        }

        public int shortNameHash
        {
            get { return mNameHash; }
        }

        public float normalizedTime
        {
            get { return mNormalizedTime; }
        }

        public float length
        {
            get { return mLength; }
        }

        public bool loop
        {
            get { return false; }
        }

        public bool IsName(string name)
        {
            return Animator.StringToHash(name) == mNameHash;
        }
    }

    public class Animator : Behaviour
    {
        private const float kStateLength = 1f;

        private readonly Dictionary<int, float> mFloats = new Dictionary<int, float>();
        private readonly Dictionary<int, int> mInts = new Dictionary<int, int>();
        private readonly Dictionary<int, bool> mBools = new Dictionary<int, bool>();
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

        public bool applyRootMotion { get; set; }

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

        public void Play(string stateName)
        {
            Play(stateName, -1, float.NegativeInfinity);
        }

        public void Play(string stateName, int layer)
        {
            Play(stateName, layer, float.NegativeInfinity);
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

        public void SetFloat(string name, float value)
        {
            mFloats[StringToHash(name)] = value;
        }

        public float GetFloat(string name)
        {
            float v;
            return mFloats.TryGetValue(StringToHash(name), out v) ? v : 0f;
        }

        public void SetInteger(string name, int value)
        {
            mInts[StringToHash(name)] = value;
        }

        public int GetInteger(string name)
        {
            int v;
            return mInts.TryGetValue(StringToHash(name), out v) ? v : 0;
        }

        public void SetBool(string name, bool value)
        {
            mBools[StringToHash(name)] = value;
        }

        public bool GetBool(string name)
        {
            bool v;
            return mBools.TryGetValue(StringToHash(name), out v) && v;
        }

        public void SetTrigger(string name)
        {
            SetBool(name, true);
        }

        public void ResetTrigger(string name)
        {
            SetBool(name, false);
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
