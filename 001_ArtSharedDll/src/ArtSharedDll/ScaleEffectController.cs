/*
 * Scale effect that grows a transform from its original scale to scaleRatio, holds it, then
 * shrinks it back, over three phases sized by ScaleEffectInfo. The constructor records the
 * original scale and cumulative phase boundaries. Update advances time, picks the phase and
 * returns true once the effect is over; Stop and the end of playback restore the original scale.
 * This class only removes entries from the static ControllerDic, on the stop/terminal path.
 */
using ArtSharedDll;
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;


namespace ArtSharedDll
{
    [System.Serializable]
    public class ScaleEffectInfo : EffectInfoBase
    {
        public ScaleEffectInfo() : base(EffectType.Scale) { }

        [MinMaxRange (0, 10.0f, "第一阶段时间")]
        public float firstTime = 2.0f;
        [MinMaxRange (0, 10.0f, "第二阶段时间")]
        public float secondTime = 4.0f;
        [MinMaxRange (0, 10.0f, "第三阶段时间")]
        public float thirdTime = 2.0f;
        [MinMaxRange(0, 5.0f, "目标缩放")]
        public float scaleRatio = 2.0f;
    }

    public class ScaleEffectController : EffectControllerBase
    {
        public static Dictionary<Transform, ScaleEffectController> ControllerDic = new Dictionary<Transform, ScaleEffectController>();

        private ScaleEffectInfo mInfo;
        private Transform mParent;

        private float mTime;
        private Vector3 mOriginScale = Vector3.one;
        private float mTimePos1;
        private float mTimePos2;
        private float mTimePos3;

        private bool IsPause { get; set; }
        private bool IsStop { get; set; }
        private bool IsPlaying { set; get; }
        public bool Terminal { set; get; }

        public ScaleEffectController(ScaleEffectInfo info, Transform parent) : base(info.maxDuration)
        {
            mInfo = info;
            mParent = parent;
            mOriginScale = mParent.localScale;
            mTimePos1 = mInfo.firstTime;
            // Boundaries are cumulative: the defaults 2, 4 and 2 give 2, 6 and 8 seconds.
            mTimePos2 = mInfo.firstTime + mInfo.secondTime;
            mTimePos3 = mInfo.firstTime + mInfo.secondTime + mInfo.thirdTime;
            IsStop = false;
        }

        public override void Play()
        {
            IsStop = false;
            IsPause = false;
            IsPlaying = true;
            Terminal = false;
        }
        public override void Stop()
        {
            IsStop = true;
            IsPlaying = false;
            mParent.localScale = mOriginScale;
        }
        public override void Pause()
        {
            IsPause = true;
        }
        public override void Resume()
        {
            IsPause = false;
        }
        public override bool Update(float dt)
        {
            // Pause returns before time is added, so paused frames do not advance the phases.
            if (IsPause)
            {
                return false;
            }

            // Stop or Terminal restores the scale, drops this transform's ControllerDic entry and
            // ends the effect.
            if (IsStop || Terminal)
            {
                mParent.localScale = mOriginScale;
                ControllerDic.Remove(mParent);
                return true;
            }

            mTime += dt;
            if (mTime > mTimePos3)
            {
                mParent.localScale = mOriginScale;
                IsPlaying = false;
                return true;
            }

            if (mTime > mTimePos2)
            {
                // The third phase lerps from scaleRatio back to 1. With defaults at mTime 7, the
                // fraction (7 - 6) / 2 = 0.5 gives scale 1.5. A zero thirdTime uses fraction 1.
                mParent.localScale = mOriginScale * Mathf.Lerp(mInfo.scaleRatio, 1, mInfo.thirdTime > 0 ? (mTime - mTimePos2) / mInfo.thirdTime : 1);
            }
            else if (mTime > mTimePos1)
            {
                mParent.localScale = mOriginScale * mInfo.scaleRatio;
            }
            else
            {
                // The first phase lerps from 1 to scaleRatio; a zero firstTime uses fraction 1.
                mParent.localScale = mOriginScale * Mathf.Lerp(1, mInfo.scaleRatio, mInfo.firstTime > 0 ? mTime / mInfo.firstTime : 1);
            }

            return false;
        }
    }
}
