/*
 * Serializable base for timeline effect events, filed under the Effect category. Its type is fixed
 * at construction and read through FxType, and maxDuration, 5 by default, becomes a controller's
 * lifetime.
 */
using System;
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    [Serializable]
    public class EffectInfoBase : TimeLineEvent
    {
        [HideInInspector][SerializeField]
        protected EffectType        mFxType;

		[MinMaxRange(0, 10, 0, (float) (3e+7), "持续时间")]
        public float                      maxDuration = 5f;

        public EffectInfoBase(EffectType t)
            : base(TimeLineEventCatagory.Effect)
        {
            mFxType = t;
        }

        public EffectType FxType
        {
            get { return mFxType; }
        }
    }
}
