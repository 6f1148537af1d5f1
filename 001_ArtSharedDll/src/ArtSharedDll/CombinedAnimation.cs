/*
 * Pairs a Unity animation state with the effect and sub-object timelines of a combined clip so
 * they play in step. CombinedAnimationClip holds the serialized settings. CombinedAnimationState
 * picks a playback speed and drives both timelines at that speed from Update. It sends effect
 * events to the parent avatar, returns sub-object events to the caller, and answers whether the
 * animation and its events are done. Pause and Resume freeze the animation by setting its speed to
 * 0 and then restoring it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    [Serializable]
    public class CombinedAnimationClip
    {
        [LabelNameAttribute("组合动画名")]
        public string animName;       
        [LabelNameAttribute("原始动画名")]
        public string rawClipName;
        [LabelNameAttribute("强制非循环")]
        public bool forcePlayOnce;
        [MinMaxRangeAttribute(0.1f, 10f, "播放速度")]
        public float speed = 1f;
        [MinMaxRange(0f, 5f, "延迟显示阴影的时间")]
        public float showShadowDelay = 0f;

        public List<SubObjSpawnTimePos> subObjTimePosList = new List<SubObjSpawnTimePos>();

        public TimeLineEffectContainer events = new TimeLineEffectContainer();


        public void Deserialize()
        {
            events.Deserialize();
        }

        public void ExportEffectResources(ref HashSet<string> instRes, HashSet<string> shareRes)
        {
            events.ExportEffectResources(ref instRes, shareRes);
        }

    }


    //动画状态与时间轴管理状态,动画状态剔除了curve影响因此，能够利用到AnimationState.Time。
    public class CombinedAnimationState
    {
        AnimationState mAnimState;
        CombinedAnimationClip mClip;
        TimeLine mEffectTimeLine;
        TimeLine mExtraSOTimeLine;
        float mSpeed;
        float mAnimNormalLength;
        WrapMode mAnimWrapMode;
        AvatarAppearance mParentAvatar;
        bool mHasReseted;

        bool mDisposed = false;

        public CombinedAnimationState(AvatarAppearance parentAvatar, AnimationState state, CombinedAnimationClip c, VisualSkillInfo visualSkill, float maxLen = float.MaxValue, float forceLen = -1f)
        {
            mParentAvatar = parentAvatar;
            mAnimState = state;
            mClip = c;
            if (mAnimState != null)
            {
                // Speed is the clip speed times a stretch factor. forceLen fits the clip into that
                // many seconds; otherwise a clip longer than maxLen is squeezed into maxLen.
                // Example: a length of 2 with forceLen 1 gives 2x, maxLen 1.5 gives 1.33x, and
                // otherwise the factor is 1x.
                mSpeed = c.speed * 
                    (forceLen > 0 ? mAnimState.length / forceLen :
                    maxLen < mAnimState.length ? mAnimState.length / maxLen : 1);
                
                mAnimState.speed = mSpeed;
                mAnimNormalLength = mAnimState.length;
                if (mClip.forcePlayOnce)
                {
                    mAnimState.wrapMode = WrapMode.Once;
                }
                // The wrap mode is cached after forcePlayOnce is applied, and it decides how
                // Update and the finish checks behave.
                mAnimWrapMode = mAnimState.wrapMode;
            }
            else
            {
                mSpeed = 1;
                mAnimNormalLength = 1;
                mAnimWrapMode = WrapMode.Once;
                LogWrapper.LogError(string.Format("{0} raw animation state is null", c.rawClipName));
            }
            if (mSpeed <= 0)
                LogWrapper.LogError(string.Format("{0} combined animation speed is <= 0", c.animName));
            // The timelines advance at mSpeed, so their time is in raw clip seconds and can be
            // compared with mAnimNormalLength.
            mEffectTimeLine = new TimeLine(c.events, mSpeed);
            // Without visual skill info there is no sub-object timeline, so Update returns null
            // and HasSkill is false.
            if (visualSkill != null)
            {
                RuntimeSubObjContainer clipSubObjs = new RuntimeSubObjContainer(visualSkill, c);
                mExtraSOTimeLine = new TimeLine(clipSubObjs, mSpeed);
            }
        }

        public float CombinedAnimStateTime { get { return mEffectTimeLine.GetTime(); } }

        /// <summary>
        /// Real seconds one play takes; for example, a 2 second clip at speed 2 lasts 1.
        /// </summary>
        public float CombinedAnimPlayLength { get { return mAnimNormalLength / mSpeed; } }

        public string CombinedAnimName { get { return mClip.animName; } }

        public float RawAnimStateTime { get { return mAnimState.time; } set { mAnimState.time = value; } }

        public float RawAnimStateLength { get { return mAnimState.length; } }


        public List<TimeLineEvent> Update(float dt)
        {
            if(mDisposed)
                return null;
            
            // A speed of 0 means paused, so no timeline advances.
            if (mAnimState == null || mAnimState.speed == 0)
                return null;

            if (mAnimWrapMode == WrapMode.Loop)
            {
                //如果是循环动画，自己手动reset时间轴
                if (CombinedAnimStateTime >= mAnimNormalLength)
                {
                    // Looping clips restart both timelines at the leftover time, so a timeline at
                    // 2.1 on a 2 second clip resumes at 0.1.
                    float t = CombinedAnimStateTime % mAnimNormalLength;
                    mEffectTimeLine.Reset(t);
                    if (mExtraSOTimeLine != null)
                        mExtraSOTimeLine.Reset(t);
                    // Once set, the flag stays true for this state, so events marked
                    // onlyTriggerOnce are skipped on every pass after the first wrap.
                    mHasReseted = true;
                }
            }
            mParentAvatar.CreateEffect(mEffectTimeLine.CheckTrigger(dt, mHasReseted));
            return mExtraSOTimeLine != null ? mExtraSOTimeLine.CheckTrigger(dt, mHasReseted) : null;
        }

        public bool IsFinished()
        {
            if (mAnimState == null || mDisposed)
                return true;
            if (mAnimWrapMode == WrapMode.Loop)
                return false;
            if (CombinedAnimStateTime >= mAnimNormalLength)
                return true;
            return false;
        }

        public bool IsNonIdleFinish(string curIdleName)
        {
            if (mAnimState == null || mDisposed)
                return true;
            // Uses the animation's own time rather than the timeline's, and never counts the
            // current idle clip as finished.
            bool isFinish = CombinedAnimName != curIdleName && mAnimState.time >= mAnimNormalLength;
            return isFinish;
        }

        public bool IsSubObjectFinished()
        {
            if (mAnimState == null || mDisposed)
                return true;

            if (mExtraSOTimeLine == null || !mExtraSOTimeLine.HaveUntriggeredEvent())
                return true;
            return false;
        }

        public bool IsAnimationAndEventsFinished()
        {
            if (mAnimState == null || mDisposed)
                return true;
            if (mAnimWrapMode == WrapMode.Loop)
                return false;
            // A non-looping clip is done only after its length has passed and both timelines have
            // fired every event.
            if (CombinedAnimStateTime >= mAnimNormalLength && !mEffectTimeLine.HaveUntriggeredEvent() && (mExtraSOTimeLine == null || !mExtraSOTimeLine.HaveUntriggeredEvent()))
                return true;
            return false;
        }

        public bool HasSkill()
        {
            return mExtraSOTimeLine != null;
        }

        public void Pause()
        {
            mEffectTimeLine.Pause();
            if (mExtraSOTimeLine != null)
                mExtraSOTimeLine.Pause();
            if (mAnimState != null)
                mAnimState.speed = 0f;
        }

        public void Resume()
        {
            mEffectTimeLine.Resume();
            if (mExtraSOTimeLine != null)
                mExtraSOTimeLine.Resume();
            if (mAnimState != null)
                mAnimState.speed = mSpeed;
        }

        public void Dispose()
        {
            // Only sets a flag; after that the finish checks report true and Update returns null.
            mDisposed = true;
        }
    }
}
