// Stands in for the Unity engine: Keyframe and AnimationCurve, a cubic Hermite curve through keys.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
            inTangent = 0f;
            outTangent = 0f;
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    /// <summary>
    /// Keeps its keys in a list and has only AddKey, SmoothTangents and Evaluate for editing and
    /// sampling, unlike Unity's AnimationCurve, which also has RemoveKey, MoveKey and length.
    /// </summary>
    [Serializable]
    public class AnimationCurve
    {
        private readonly List<Keyframe> mKeys = new List<Keyframe>();

        public AnimationCurve()
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }

        public Keyframe[] keys
        {
            get { return mKeys.ToArray(); }
            set
            {
                mKeys.Clear();
                if (value != null)
                {
                    mKeys.AddRange(value);
                    mKeys.Sort((a, b) => a.time.CompareTo(b.time));
                }
            }
        }

        public int AddKey(Keyframe key)
        {
            int index = 0;
            while (index < mKeys.Count && mKeys[index].time < key.time)
            {
                index++;
            }
            if (index < mKeys.Count && mKeys[index].time == key.time)
            {
                return -1;
            }
            mKeys.Insert(index, key);
            return index;
        }

        // A key added by time and value gets a smooth tangent: the slope between its neighbours.
        public int AddKey(float time, float value)
        {
            int index = AddKey(new Keyframe(time, value));
            if (index >= 0)
            {
                SmoothTangents(index);
            }
            return index;
        }

        /// <summary>
        /// Takes no weight, unlike Unity's SmoothTangents, which takes one as a second argument;
        /// here the key gets the plain slope between its neighbours, and the first and last keys
        /// are left as they are.
        /// </summary>
        public void SmoothTangents(int index)
        {
            if (index <= 0 || index >= mKeys.Count - 1)
            {
                return;
            }
            Keyframe prev = mKeys[index - 1];
            Keyframe next = mKeys[index + 1];
            Keyframe key = mKeys[index];
            float slope = (next.value - prev.value) / (next.time - prev.time);
            key.inTangent = slope;
            key.outTangent = slope;
            mKeys[index] = key;
        }

        public float Evaluate(float time)
        {
            int count = mKeys.Count;
            if (count == 0)
            {
                return 0f;
            }
            Keyframe first = mKeys[0];
            Keyframe last = mKeys[count - 1];
            if (count == 1)
            {
                return first.value;
            }
            float span = last.time - first.time;
            if (time < first.time)
            {
                time = Wrap(time, first.time, span, preWrapMode);
            }
            else if (time > last.time)
            {
                time = Wrap(time, first.time, span, postWrapMode);
            }
            if (time <= first.time)
            {
                return first.value;
            }
            if (time >= last.time)
            {
                return last.value;
            }
            int i = 1;
            while (mKeys[i].time < time)
            {
                i++;
            }
            return Hermite(mKeys[i - 1], mKeys[i], time);
        }

        private static float Wrap(float time, float start, float span, WrapMode mode)
        {
            if (span <= 0f)
            {
                return start;
            }
            if (mode == WrapMode.Loop)
            {
                return start + Mathf.Repeat(time - start, span);
            }
            if (mode == WrapMode.PingPong)
            {
                return start + Mathf.PingPong(time - start, span);
            }
            return time;
        }

        private static float Hermite(Keyframe k0, Keyframe k1, float time)
        {
            float dt = k1.time - k0.time;
            if (dt <= 0f || float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
            {
                return k0.value;
            }
            float t = (time - k0.time) / dt;
            float t2 = t * t;
            float t3 = t2 * t;
            float h00 = 2f * t3 - 3f * t2 + 1f;
            float h10 = t3 - 2f * t2 + t;
            float h01 = -2f * t3 + 3f * t2;
            float h11 = t3 - t2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
        }
    }
}
