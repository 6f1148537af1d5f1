/*
 * Holds a player's attribute modifiers in three stores: an int array and a float array indexed by
 * the effect enum value, and a dictionary of dynamic effects. Add calls accumulate, so two
 * AddIntEffectValue calls of 3 and 2 on one type read back as 5 until ResetAttrEffects zeroes both
 * arrays. That reset leaves the dynamic dictionary untouched.
 */
using System.Collections.Generic;
using Spark;

namespace Match
{
    public class MatchLogicPlayerAttrEffectMgr
    {
        public MatchLogicPlayerAttrEffectMgr()
        {
            // The enum value is cast straight to an index, so these sizes must cover every
            // non-invalid value of the matching enum type.
            mIntAttrEffects = new int[4];
            mFloatAttrEffects = new float[11];
            mDynamicAttrEffects = new Dictionary<LogicPlayerDynamicEffectType, float>();
            ResetAttrEffects();
        }

        public void ResetAttrEffects()
        {
            for (int index = 0; index != 4; ++index)
            {
                mIntAttrEffects[index] = 0;
            }

            for (int index = 0; index != 11; ++index)
            {
                mFloatAttrEffects[index] = 0.0f;
            }
        }

        public void AddIntEffectValue(LogicPlayerIntEffectType type, int value)
        {
            if (type == LogicPlayerIntEffectType.LPIET_Invalid)
            {
                return;
            }
            mIntAttrEffects[(int)type] += value;
        }

        public int GetIntEffectValue(LogicPlayerIntEffectType type)
        {
            return mIntAttrEffects[(int)type];
        }

        public void AddFloatEffectValue(LogicPlayerFloatEffectType type, float value)
        {
            if (type == LogicPlayerFloatEffectType.LPFET_Invalid)
            {
                return;
            }
            mFloatAttrEffects[(int)type] += value;
        }

        public float GetFloatEffectValue(LogicPlayerFloatEffectType type)
        {
            return mFloatAttrEffects[(int)type];
        }

        public bool HasDynamicAttr(LogicPlayerDynamicEffectType type)
        {
            return mDynamicAttrEffects.ContainsKey(type);
        }

        /// <summary>
        /// Overwrites an existing entry instead of summing, so only the latest value for each type
        /// is kept.
        /// </summary>
        public void AddDynamicAttr(LogicPlayerDynamicEffectType type, float value)
        {
            if (HasDynamicAttr(type))
            {
                mDynamicAttrEffects[type] = value;
            }
            else
            {
                mDynamicAttrEffects.Add(type, value);
            }
        }

        public void RemoveDynamicAttr(LogicPlayerDynamicEffectType type)
        {
            mDynamicAttrEffects.Remove(type);
        }

        /// <summary>
        /// Dictionary indexing throws KeyNotFoundException when the type is absent, so callers
        /// should check HasDynamicAttr first.
        /// </summary>
        public float GetDynamicAttr(LogicPlayerDynamicEffectType type)
        {
            return mDynamicAttrEffects[type];
        }

        private int[] mIntAttrEffects;
        private float[] mFloatAttrEffects;
        private Dictionary<LogicPlayerDynamicEffectType, float> mDynamicAttrEffects;
    }
}
